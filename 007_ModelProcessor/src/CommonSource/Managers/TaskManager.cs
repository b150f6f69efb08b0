/*
 * Manages task types found in this assembly. It registers the assembly, then on first use builds
 * type-to-type maps from attributes: task data model to view model, MPZ view model to action-list
 * settings view, and task view model to settings view. It also builds the palette categories from
 * the data-model map. Later calls turn a given instance into a new instance of its mapped type
 * through the base class. The palette hooks build category folders and task prototypes, and a
 * quick-access palette holds only task-group prototypes.
 */
using GTViewModelPalette;
using ModelProcessor.CommonSource.Palette;
using ModelProcessor.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Attributes = ModelProcessor.Tasks.Attributes;
using Category = ModelProcessor.CommonSource.Category;
using TaskGroup = ModelProcessor.Tasks.TaskGroup.TaskGroupDM;

namespace ModelProcessor.CommonSource.Managers;

/// <summary>
/// Manager singleton for internal actions (not imported from plugins)
/// </summary>
public class TaskManager : AbsTranslatedSortedBaseManager, ITaskManager
{
    #region Members

    private static TaskManager? _instance;
    private GenericPaletteObject<IPaletteObject>? _quickAccess;
    private Dictionary<Type, Type> _dataModelToViewModel = null!;
    private Dictionary<Type, Type> _viewModelMPZToViewModel = null!;
    private Dictionary<Type, Type> _viewModelToSettingsView = null!;
    const string PALETTE_I18N_KEY = "TaskPalette";

    #endregion

    #region Methods

    public static TaskManager GetInstance()
    {
        // Creates the shared instance on the first call and returns it afterwards; the constructor
        // is public, so callers can still create separate instances.
        return _instance ?? (_instance = new TaskManager());
    }

    public TaskManager()
    {
        // The base class can only map types from assemblies registered here, so this assembly's
        // task types must be registered before LoadCaches runs.
        RegisterAssembly(Assembly.GetAssembly(typeof(TaskManager))!);
    }

    public GenericPaletteObject<IPaletteObject> AllQuickAccessObjects
    {
        get
        {
            // Built only once, then reused until ClearCaches sets it back to null.
            if (_quickAccess is null)
            {
                _quickAccess = CreateNewRoot();
                // A category is picked when its title key merely contains the text of
                // Category.Group, so any key that includes that substring also matches.
                foreach (var category in AllObjects.Where(o => o.DisplayTitleKey.Contains(Category.Group.ToString())))
                {
                    foreach (var prototype in category.Elements)
                    {
                        // Only task-group prototypes go into quick access; other task types in the
                        // same categories are skipped.
                        if (prototype.ElementType == typeof(TaskGroup)) _quickAccess?.Add(prototype);
                    }
                }

                // The cache is refreshed once after all additions, not after each Add.
                _quickAccess?.UpdateCache();
            }

            return _quickAccess;
        }
    }

    public override void LoadCaches()
    {
        // _dataModelToViewModel acts as the loaded flag, because every map is filled in the same
        // call.
        if (_dataModelToViewModel != null)
        {
            return;
        }

        _dataModelToViewModel = LoadCache<Attributes.TaskViewModel, CategorizedAttribute, AbsTaskNodeDM, AbsTaskNodeVM>();
        _viewModelMPZToViewModel = LoadCache<Attributes.ActionListSettingsView, CategorizedAttribute, AbsMPZNodeVM, FrameworkElement>(true, true, false);
        _viewModelToSettingsView = LoadCache<Attributes.SettingsView, CategorizedAttribute, AbsTaskNodeVM, FrameworkElement>(false, true, false);
        // Categories come only from the data-model map, so task types with a view model but no
        // mapped data model get no palette entry.
        LoadCategories<CategorizedAttribute, Category>(_dataModelToViewModel);
    }

    public AbsTaskNodeVM DataModelToViewModel(AbsTaskNodeDM dataModel)
    {
        // Each public lookup loads the maps itself, so callers need not call LoadCaches first.
        LoadCaches();
        var isLeaf = dataModel.IsLeaf;
        return GetAssociatedInstance<AbsTaskNodeDM, AbsTaskNodeVM>(dataModel, _dataModelToViewModel, false);
    }

    public FrameworkElement? CreateSettingsUi(AbsTaskNodeVM actionViewModel)
    {
        LoadCaches();
        return GetAssociatedInstance<AbsTaskNodeVM, FrameworkElement>(actionViewModel, _viewModelToSettingsView, true);
    }

    public FrameworkElement? CreateActionListSettingsUi(AbsMPZNodeVM actionViewModel)
    {
        LoadCaches();
        return GetAssociatedInstance<AbsMPZNodeVM, FrameworkElement>(actionViewModel, _viewModelMPZToViewModel, true);
    }

    protected override IPaletteContainerObject CreateNewCategoryPaletteObject(string key, IPaletteObject parent)
        => new TaskCategoryPrototypes(PALETTE_I18N_KEY + "_" + key, PALETTE_I18N_KEY + "_" + key + "_Description", "TaskPaletteFolder_" + key, parent);

    protected override IPaletteObject CreateNewInstancePaletteObject(Type instanceType, string titleKey, string descriptionKey, IPaletteObject parent)
    {
        // Every task type in the palette must carry TaskScope; a type without it throws while the
        // palette is being built.
        var attribute = instanceType.GetCustomAttribute<Attributes.TaskScope>()?.Scope ??
                        throw new NotImplementedException("Please implement the TaskScope attribute for action " + instanceType.Name);
        // The image key takes the last '_' segment of the parent's icon key: parent
        // "TaskPaletteFolder_Io" gives "TaskPaletteImage_Io".
        return new TaskPrototype(titleKey, descriptionKey, "TaskPaletteImage_" + parent.IconKey.Split('_').Last(), instanceType, attribute, parent);
    }

    protected override GenericPaletteObject<IPaletteObject> CreateNewRoot()
    {
        return new GenericPaletteObject<IPaletteObject>
        {
            DisplayTitleKey = "Task_Screen_Palette_Title"
        };
    }

    protected override void ClearCaches()
    {
        // After this, the next LoadCaches call rebuilds the maps and the next
        // AllQuickAccessObjects read rebuilds quick access.
        _dataModelToViewModel = null!;
        _viewModelToSettingsView = null!;
        _quickAccess = null;
    }
    
    #endregion
}
