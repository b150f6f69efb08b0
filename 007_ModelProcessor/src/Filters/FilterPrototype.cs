using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using GTViewModelPalette;

namespace ModelProcessor.Filters;

/// <summary>
/// A filter in the filter palette: its title, description and icon, and the data model type a new
/// filter is made of when the item is added to a filter tree.
/// </summary>
public class FilterPrototype : ObservableObject, IFilterPaletteObject
{
    private bool _isExpanded;

    public FilterPrototype(string titleKey, string descriptionKey, string iconKey, Type instanceType, IPaletteObject parent)
    {
        DisplayTitleKey = titleKey;
        DisplayDescriptionKey = descriptionKey;
        IconKey = iconKey;
        ElementType = instanceType;
        Parent = parent;
    }

    public string DisplayTitleKey { get; }

    public string DisplayDescriptionKey { get; }

    public string IconKey { get; }

    /// <summary>
    /// The data model type of the filter.
    /// </summary>
    public Type ElementType { get; }

    public IReadOnlyCollection<IPaletteObject> Elements => [];

    public string BorderBrushKey => "";

    public string BackgroundBrushKey => "";

    public IPaletteObject Parent { get; }

    public bool IsExpanded
    {
        get => _isExpanded;
        set => SetProperty(ref _isExpanded, value);
    }

    public object Clone() => new FilterPrototype(DisplayTitleKey, DisplayDescriptionKey, IconKey, ElementType, Parent);
}
