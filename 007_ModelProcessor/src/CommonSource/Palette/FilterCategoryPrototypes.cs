using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using GTViewModelPalette;
using ModelProcessor.Filters;

namespace ModelProcessor.CommonSource.Palette;

/// <summary>
/// A category of the filter or feature filter palette, holding the prototypes of its filters.
/// Added items show in Elements after UpdateCache.
/// </summary>
public class FilterCategoryPrototypes : ObservableObject, IPaletteContainerObject
{
    private readonly List<IPaletteObject> _children = [];
    private IReadOnlyCollection<IPaletteObject> _elements = [];
    private bool _isExpanded;

    public FilterCategoryPrototypes(string titleKey, string descriptionKey, string iconKey, IPaletteObject parent)
    {
        DisplayTitleKey = titleKey;
        DisplayDescriptionKey = descriptionKey;
        IconKey = iconKey;
        Parent = parent;
    }

    public string DisplayTitleKey { get; }

    public string DisplayDescriptionKey { get; }

    public string IconKey { get; }

    public Type ElementType => typeof(FilterPrototype);

    public IReadOnlyCollection<IPaletteObject> Elements => _elements;

    public string BorderBrushKey => "";

    public string BackgroundBrushKey => "";

    public IPaletteObject Parent { get; }

    public bool IsExpanded
    {
        get => _isExpanded;
        set => SetProperty(ref _isExpanded, value);
    }

    public void Add(IPaletteObject paletteObject) => _children.Add(paletteObject);

    public void UpdateCache()
    {
        _elements = _children.ToList().AsReadOnly();
        OnPropertyChanged(nameof(Elements));
    }

    /// <summary>
    /// The copy has the same keys and no filters, so a search can fill it with the matches only.
    /// </summary>
    public object Clone() => new FilterCategoryPrototypes(DisplayTitleKey, DisplayDescriptionKey, IconKey, Parent);
}
