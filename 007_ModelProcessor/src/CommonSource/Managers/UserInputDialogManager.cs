/*
 * Manages user-input-dialog element types found in this assembly, in the same way as the task
 * manager. After the assembly is registered, LoadCaches builds two attribute-driven maps on first
 * use: element data model to view model, and view model to settings view. It also builds the
 * palette categories. DataModelToViewModel and CreateSettingsUi load the maps themselves and
 * create an instance of the mapped type. The palette hooks build category folders and element
 * prototypes under a root titled for the dialog palette.
 */
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using GTViewModelPalette;
using ModelProcessor.CommonSource.Palette;

namespace ModelProcessor.CommonSource.Managers;

using CategorizedAttribute = ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.CategorizedAttribute;

/// <summary>
/// Manager singleton for user input dialog element.
/// </summary>
public class UserInputDialogManager : AbsTranslatedSortedBaseManager, IUserInputDialogManager
{
    #region Members

    private static IUserInputDialogManager? _instance;

    private Dictionary<Type, Type> _dataModelToViewModel = null!;
    private Dictionary<Type, Type> _viewModelToSettingsView = null!;
    const string PALETTE_I18N_KEY = "UIDPalette";

    #endregion


    #region Methods

    public static IUserInputDialogManager GetInstance()
    {
        // Creates the shared instance on the first call; the field is typed as the interface, so
        // callers receive IUserInputDialogManager.
        return _instance ?? (_instance = new UserInputDialogManager());
    }

    public UserInputDialogManager()
    {
        // Registering this assembly is what lets LoadCaches find the attributed element types.
        RegisterAssembly(Assembly.GetAssembly(typeof(UserInputDialogManager))!);
    }

    public override void LoadCaches()
    {
        // A non-null data-model map shows that both maps and the categories are already loaded.
        if (_dataModelToViewModel != null)
        {
            return;
        }

        _dataModelToViewModel = LoadCache<ViewModelAttribute, CategorizedAttribute, AbsUserInputDialogElementDM, AbsUserInputDialogElementVM>();
        _viewModelToSettingsView = LoadCache<SettingsViewAttribute, CategorizedAttribute, AbsUserInputDialogElementVM, FrameworkElement>(false, true, false);
        // Palette categories come from the data-model map, using UIDCategory as the category type.
        LoadCategories<CategorizedAttribute, UIDCategory>(_dataModelToViewModel);
    }

    public AbsUserInputDialogElementVM DataModelToViewModel(AbsUserInputDialogElementDM dataModel)
    {
        LoadCaches();
        var isLeaf = dataModel.IsLeaf;
        return GetAssociatedInstance<AbsUserInputDialogElementDM, AbsUserInputDialogElementVM>(dataModel, _dataModelToViewModel, false);
    }

    public FrameworkElement? CreateSettingsUi(AbsUserInputDialogElementVM uidViewModel)
    {
        LoadCaches();
        // The result is nullable, so callers must handle a view model that has no settings view.
        return GetAssociatedInstance<AbsUserInputDialogElementVM, FrameworkElement>(uidViewModel, _viewModelToSettingsView, true);
    }

    protected override IPaletteContainerObject CreateNewCategoryPaletteObject(string key, IPaletteObject parent)
    {
        // For key "Text" this gives title "UIDPalette_Text", description
        // "UIDPalette_Text_Description" and icon "UidCategory_Text".
        return new UserInputDialogCategoryPrototypes(PALETTE_I18N_KEY + "_" + key, PALETTE_I18N_KEY + "_" + key + "_Description", "UidCategory_" + key, parent);
    }

    protected override IPaletteObject CreateNewInstancePaletteObject(Type instanceType, string titleKey, string descriptionKey, IPaletteObject parent)
    {
        // The image key takes the parent icon's last '_' segment: parent "UidCategory_Text" gives
        // "TaskPaletteImage_Text". Unlike tasks, no scope attribute is required.
        return new UserInputDialogPrototype(titleKey, descriptionKey, "TaskPaletteImage_" + parent.IconKey.Split('_').Last(), instanceType, parent);
    }

    protected override GenericPaletteObject<IPaletteObject> CreateNewRoot()
    {
        return new GenericPaletteObject<IPaletteObject>
        {
            DisplayTitleKey = "UserInputDialog_Palette_Title"
        };
    }

    protected override void ClearCaches()
    {
        // Setting the data-model map to null makes the next LoadCaches call rebuild both maps.
        _dataModelToViewModel = null!;
        _viewModelToSettingsView = null!;
    }

    #endregion
}
