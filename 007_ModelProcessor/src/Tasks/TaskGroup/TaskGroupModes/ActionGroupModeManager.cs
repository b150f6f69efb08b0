using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using System.Reflection;
using System.Windows;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes;

/// <inheritdoc />
/// <summary>
/// Defines that the decorated type maps to the given ViewModel type.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal class ActionGroupModeViewModelAttribute : Attribute, TypeMappingAttribute {
	private readonly Type _viewModelType;

	/// <summary>
	/// Type of the mapped ViewModel
	/// </summary>
	public Type ViewModelType => _viewModelType;

	public Type MappedType => _viewModelType;

	/// <param name="viewModelType">Type of the mapped ViewModel</param>
	public ActionGroupModeViewModelAttribute(Type viewModelType) {
		this._viewModelType = viewModelType;
	}
}

/// <summary>
/// Resolves each task group mode's DataModel to its ViewModel and each ViewModel to its settings
/// panel, using the type mapping attributes found in this assembly. Palette categories are not
/// used, so the category and root factories throw.
/// </summary>
public class TaskGroupModeManager : BaseManager {
	/// <summary>
	/// Both caches are null until LoadCaches runs and are reset together by ClearCaches.
	/// </summary>
	Dictionary<Type, Type>? _dataModelToViewModel;
	Dictionary<Type, Type>? _viewModelToSettingsView;

	public TaskGroupModeManager() {
		// Only the assembly holding this manager is scanned, so a mode type declared in another
		// assembly is not picked up unless that assembly is registered too.
		RegisterAssembly(Assembly.GetAssembly(typeof(TaskGroupModeManager))!);
	}

	/// <summary>
	/// Setting the caches to null makes the next LoadCaches rebuild both of them.
	/// </summary>
	protected override void ClearCaches() {
		_dataModelToViewModel = null;
		_viewModelToSettingsView = null;
	}

	protected override IPaletteContainerObject CreateNewCategoryPaletteObject(string key, IPaletteObject parent) {
		throw new NotSupportedException("Categories are not supported");
	}

	protected override IPaletteObject CreateNewInstancePaletteObject(Type instanceType, string? titleKey, string? descriptionKey, IPaletteObject parent) {
		throw new NotSupportedException("Categories are not supported");
	}

	protected override GenericPaletteObject<IPaletteObject> CreateNewRoot() {
		throw new NotSupportedException("Categories are not supported");
	}

	/// <summary>
	/// Loads the caches created by this manager with the TypeMappingAttribute and CategorizedAttribute
	/// </summary>
	public override void LoadCaches() {
		// Only the first cache is tested, so both caches are always built together and cleared
		// together; filling one without the other would leave a null that the callers dereference.
		if (_dataModelToViewModel == null) {
			_dataModelToViewModel = LoadCache<ActionGroupModeViewModelAttribute, CategorizedAttribute, AbsTaskGroupModeDM, AbsTaskGroupModeVM>(
				false, true, true);
			// The settings view lookup is built with a different last flag than the ViewModel
			// lookup, matching the optional settings UI returned by CreateSettingsUi.
			_viewModelToSettingsView = LoadCache<TaskGroupModeViewAttribute, CategorizedAttribute, AbsTaskGroupModeVM, FrameworkElement>(
				false, true, false);
		}
	}

	/// <param name="dataModel">DataModel instance</param>
	/// <returns>ViewModel instance associated with the given element</returns>
	/// <exception cref="ArgumentNullException">Is thrown when dataModel is null</exception>
	/// <exception cref="MissingAssociatedInstanceException">Is thrown in case there is no associated ViewModel for the given actionElement.</exception>
	/// <exception cref="MissingConstructorException">Is thrown in case there is no parameterless constructor found for ViewModel of action element.</exception>
	/// <exception cref="MissingConstructorException">Is thrown in case there is no constructor with the required parameter types found for ViewModel of action element.</exception>
	/// <exception cref="TargetInvocationException">Is thrown in case an error occurs when invoking the constructor.</exception>
	public AbsTaskGroupModeVM DataModelToViewModel(AbsTaskGroupModeDM dataModel) {
		// Loads the caches first so the forgiving operator on the dictionary below holds.
		LoadCaches();
		return GetAssociatedInstance<AbsTaskGroupModeDM, AbsTaskGroupModeVM>(dataModel, _dataModelToViewModel!, false);
	}

	/// <param name="actionViewModel">ViewModel instance</param>
	/// <returns>Settings UI for the given ViewModel instance</returns>
	/// <exception cref="ArgumentNullException">Is thrown when actionViewModel is null</exception>
	/// <exception cref="MissingConstructorException">Is thrown in case there is no parameterless constructor found for Settings UI of actionViewModel.</exception>
	/// <exception cref="MissingConstructorException">Is thrown in case there is no constructor with the required parameter types found for Settings UI of actionViewModel.</exception>
	/// <exception cref="TargetInvocationException">Is thrown in case an error occurs when invoking the constructor for actionViewModel.</exception>
	public FrameworkElement? CreateSettingsUi(AbsTaskGroupModeVM actionViewModel) {
		LoadCaches();
		// The last argument is true here and false for ViewModels, matching the nullable
		// FrameworkElement result.
		return GetAssociatedInstance<AbsTaskGroupModeVM, FrameworkElement?>(actionViewModel, _viewModelToSettingsView!, true);
	}

	/// <summary>
	/// Returns a new ViewModel for each TaskGroupMode type.
	/// </summary>
	/// <param name="excludedType">An optional type to be excluded from the result</param>
	/// <returns>An enumerable of all task group mode types excluding the given</returns>
	public IEnumerable<AbsTaskGroupModeVM> GetAllModes(Type? excludedType) {
		LoadCaches();
		// Yields lazily: a mode is only built when the caller enumerates it, so a constructor
		// failure surfaces during enumeration, not at the call.
		foreach ((Type type, Type _) in _dataModelToViewModel!) {
			// A null excludedType includes every mode, and otherwise only that exact type is
			// skipped, not its subtypes.
			if (excludedType == null || type != excludedType) {
				// The null-conditional makes a type without a parameterless constructor produce
				// null instead of a NullReferenceException, so the check below can throw
				// MissingConstructorException.
				AbsTaskGroupModeDM instance = (AbsTaskGroupModeDM)type.GetConstructor(Type.EmptyTypes)?.Invoke(null)!;
				if (instance == null) {
					throw new MissingConstructorException(type);
				}
				yield return DataModelToViewModel(instance);
			}
		}
	}
}
