using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

/// <summary>
/// Attribute that should decorate an <see cref="AbsUserInputDialogElementDM"/> class.
/// This attribute allows for explicitly declaring the type of ViewModel
/// that maps to the DataModel. All viewmodels should implement <see cref="AbsUserInputDialogElementVM"/>.
/// <br/>
/// <br/>
/// This attribute is inheritted, so it is also valid
/// to declare this attribute on an ancestor of a type.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ViewModelAttribute(Type viewModelType) : Attribute, TypeMappingAttribute
{
	/// <summary>
	/// The type given is stored as is; nothing here checks that it derives from the element view
	/// model.
	/// </summary>
	private readonly Type _viewModelType = viewModelType;
	public Type ViewModelType => _viewModelType;
	/// <summary>
	/// The same view model type is exposed as the mapping target for the palette lookup.
	/// </summary>
	public Type? MappedType => _viewModelType;
}
