using GTViewModelPalette.Attributes;
using System.Windows;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes;

/// <summary>
/// Defines that the decorated type maps to the given type.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class TaskGroupModeViewAttribute : Attribute, TypeMappingAttribute {
	/// <summary>
	/// viewType is stored as the mapped type that a ViewModel decorated with this attribute
	/// resolves to.
	/// </summary>
	public TaskGroupModeViewAttribute(Type viewType) {
		this.MappedType = viewType;
	}

	public Type MappedType { get; }
}
