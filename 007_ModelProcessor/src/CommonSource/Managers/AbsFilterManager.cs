using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource.Palette;
using ModelProcessor.Filters;

namespace ModelProcessor.CommonSource.Managers;

/// <summary>
/// Shared part of the filter and the feature filter manager: data models are mapped to view models
/// by TViewModelAttribute, view models to their settings views by TSettingsViewAttribute (complex
/// filters by TComplexSettingsViewAttribute), and the palette is grouped by the Categorized
/// attribute.
/// </summary>
public abstract class AbsFilterManager<TViewModelAttribute, TSettingsViewAttribute, TComplexSettingsViewAttribute>
    : AbsTranslatedSortedBaseManager, IBaseFilterManager
    where TViewModelAttribute : Attribute, TypeMappingAttribute
    where TSettingsViewAttribute : Attribute, TypeMappingAttribute
    where TComplexSettingsViewAttribute : Attribute, TypeMappingAttribute
{
    private Dictionary<Type, Type> _dataModelToViewModel = null!;
    private Dictionary<Type, Type> _viewModelToSettingsView = null!;
    private Dictionary<Type, Type> _complexViewModelToSettingsView = null!;
    private GenericPaletteObject<IPaletteObject>? _allComplexFilters;

    protected AbsFilterManager()
    {
        RegisterAssembly(Assembly.GetAssembly(typeof(AbsFilterManager<,,>))!);
    }

    /// <summary>
    /// The start of the translation keys of the palette categories, such as "Filters_Category".
    /// </summary>
    protected abstract string PaletteI18NKey { get; }

    /// <summary>
    /// The start of the icon keys, such as "Filter" for "Filter_Group".
    /// </summary>
    protected abstract string IconKeyPrefix { get; }

    protected abstract string PaletteTitleKey { get; }

    /// <summary>
    /// A non-null data-model map means the caches are already loaded. Data models without the
    /// view model attribute are left out: they belong to the other filter manager.
    /// </summary>
    public override void LoadCaches()
    {
        if (_dataModelToViewModel != null)
        {
            return;
        }

        _dataModelToViewModel = LoadCache<TViewModelAttribute, CategorizedAttribute, AbsFilterNodeDM, AbsFilterNodeVM>(false, false, false);
        _viewModelToSettingsView = LoadCache<TSettingsViewAttribute, CategorizedAttribute, AbsFilterVM, FrameworkElement>(false, true, false);
        _complexViewModelToSettingsView = LoadCache<TComplexSettingsViewAttribute, CategorizedAttribute, AbsComplexFilterVM, FrameworkElement>(false, true, false);
        LoadCategories<CategorizedAttribute, Category>(_dataModelToViewModel);
    }

    public AbsFilterNodeVM DataModelToViewModel(AbsFilterNodeDM dataModel)
    {
        LoadCaches();
        return GetAssociatedInstance<AbsFilterNodeDM, AbsFilterNodeVM>(dataModel, _dataModelToViewModel, false)!;
    }

    public FrameworkElement CreateSettingsInterface(AbsFilterVM viewModel)
    {
        LoadCaches();
        return GetAssociatedInstance<AbsFilterVM, FrameworkElement>(viewModel, _viewModelToSettingsView, true)!;
    }

    public FrameworkElement CreateComplexFilterInterface(AbsComplexFilterVM viewModel)
    {
        LoadCaches();
        return GetAssociatedInstance<AbsComplexFilterVM, FrameworkElement>(viewModel, _complexViewModelToSettingsView, true)!;
    }

    /// <summary>
    /// The palette of the filter groups (the complex filters), built on the first read.
    /// </summary>
    public GenericPaletteObject<IPaletteObject> AllComplexFilters
    {
        get
        {
            if (_allComplexFilters is null)
            {
                var root = CreateNewRoot();
                foreach (var prototype in AllObjects.SelectMany(category => category.Elements))
                {
                    if (typeof(AbsComplexFilterDM).IsAssignableFrom(prototype.ElementType))
                    {
                        root.Add(prototype);
                    }
                }

                root.UpdateCache();
                _allComplexFilters = root;
            }

            return _allComplexFilters;
        }
    }

    /// <summary>
    /// A new instance of every complex filter type.
    /// </summary>
    public IReadOnlySet<AbsComplexFilterDM> GetAllComplexFilters()
    {
        LoadCaches();
        return _dataModelToViewModel.Keys
            .Where(type => typeof(AbsComplexFilterDM).IsAssignableFrom(type))
            .Select(CreateNewDmInstance<AbsComplexFilterDM>)
            .ToHashSet();
    }

    /// <summary>
    /// Example: key "Group" gives "Filters_Category_Group", "Filters_Category_Group_Description" and
    /// icon "Filter_Group".
    /// </summary>
    protected override IPaletteContainerObject CreateNewCategoryPaletteObject(string key, IPaletteObject parent)
        => new CategoryPrototypes<FilterPrototype>(PaletteI18NKey + "_" + key, PaletteI18NKey + "_" + key + "_Description", IconKeyPrefix + "_" + key, parent);

    /// <summary>
    /// A filter shows the icon of its category.
    /// </summary>
    protected override IPaletteObject CreateNewInstancePaletteObject(Type instanceType, string titleKey, string descriptionKey, IPaletteObject parent)
        => new FilterPrototype(titleKey, descriptionKey, parent.IconKey, instanceType, parent);

    protected override GenericPaletteObject<IPaletteObject> CreateNewRoot()
    {
        return new GenericPaletteObject<IPaletteObject>
        {
            DisplayTitleKey = PaletteTitleKey
        };
    }

    protected override void ClearCaches()
    {
        _dataModelToViewModel = null!;
        _viewModelToSettingsView = null!;
        _complexViewModelToSettingsView = null!;
        _allComplexFilters = null;
    }
}
