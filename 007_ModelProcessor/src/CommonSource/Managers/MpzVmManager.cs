/*
 * Builds view models for project tree data models, and settings pages for those view models, from
 * two type maps loaded by reflection over this assembly. Each public method first calls
 * LoadCaches, which fills both maps only once. ClearCaches empties them, so the next call reloads
 * them. The base manager's palette hooks throw, because this manager builds no palette.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using GTViewModelPalette;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.Managers;

/// <summary>
/// Manager singleton for the nodes of the project tree: the data model's [MPZTreeViewModel] names
/// its view model, the view model's [MPZSettingsView] its settings page. The project tree has no
/// palette.
/// </summary>
public class MpzVmManager : BaseManager, IMpzVmManager
{
    private static MpzVmManager? _instance;
    private Dictionary<Type, Type> _dataModelToViewModel = null!;
    private Dictionary<Type, Type> _viewModelToSettingsView = null!;

    public static MpzVmManager GetInstance() => _instance ??= new MpzVmManager();

    /// <summary>
    /// The constructor is public, so instances other than the GetInstance one can exist, each with
    /// its own caches.
    /// </summary>
    public MpzVmManager()
    {
        RegisterAssembly(Assembly.GetAssembly(typeof(MpzVmManager))!);
    }

    public override void LoadCaches()
    {
        // A non-null data model map stands for both maps being loaded, since they are set together
        // here and cleared together in ClearCaches.
        if (_dataModelToViewModel != null)
        {
            return;
        }

        _dataModelToViewModel = LoadCache<MPZTreeViewModel, CategorizedAttribute, AbsMPZNodeDM, TreeViewItemVM>(false, true);
        _viewModelToSettingsView = LoadCache<MPZSettingsView, CategorizedAttribute, TreeViewItemVM, FrameworkElement>(false, true, false);
    }

    public TreeViewItemVM DataModelToViewModel(AbsMPZNodeDM dataModel)
    {
        LoadCaches();
        return GetAssociatedInstance<AbsMPZNodeDM, TreeViewItemVM>(dataModel, _dataModelToViewModel, false)!;
    }

    /// <summary>
    /// Null for no node and for a node without settings page.
    /// </summary>
    public FrameworkElement CreateSettingsUi(TreeViewItemVM treeViewItem)
    {
        LoadCaches();
        // A null item returns before the lookup and yields null, despite the non-nullable return
        // type.
        return treeViewItem is null ? null! : GetAssociatedInstance<TreeViewItemVM, FrameworkElement>(treeViewItem, _viewModelToSettingsView, true)!;
    }

    protected override void ClearCaches()
    {
        // Both maps are reset to null so that LoadCaches rebuilds them on its next call.
        _dataModelToViewModel = null!;
        _viewModelToSettingsView = null!;
    }

    /// <summary>
    /// These throw if the base manager ever asks this manager for palette objects.
    /// </summary>
    protected override IPaletteContainerObject CreateNewCategoryPaletteObject(string key, IPaletteObject parent) =>
        throw new NotSupportedException("The project tree has no palette.");

    protected override IPaletteObject CreateNewInstancePaletteObject(Type instanceType, string titleKey, string descriptionKey, IPaletteObject parent) =>
        throw new NotSupportedException("The project tree has no palette.");

    protected override GenericPaletteObject<IPaletteObject> CreateNewRoot() =>
        throw new NotSupportedException("The project tree has no palette.");
}
