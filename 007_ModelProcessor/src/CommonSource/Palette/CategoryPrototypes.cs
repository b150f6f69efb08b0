using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using GTViewModelPalette;

namespace ModelProcessor.CommonSource.Palette;

/// <summary>
/// A category of a palette (tasks, filters, user input dialog elements), holding the prototypes of
/// its items. Added items show in Elements after UpdateCache.
/// </summary>
public class CategoryPrototypes<TPrototype> : ObservableObject, IPaletteContainerObject where TPrototype : IPaletteObject
{
    private readonly List<IPaletteObject> _children = [];
    private IReadOnlyCollection<IPaletteObject> _elements = [];
    private bool _isExpanded;

    public CategoryPrototypes(string titleKey, string descriptionKey, string iconKey, IPaletteObject parent)
    {
        DisplayTitleKey = titleKey;
        DisplayDescriptionKey = descriptionKey;
        IconKey = iconKey;
        Parent = parent;
    }

    public string DisplayTitleKey { get; }

    public string DisplayDescriptionKey { get; }

    public string IconKey { get; }

    public Type ElementType => typeof(TPrototype);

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
    /// The copy has the same keys and no items, so a search can fill it with the matches only.
    /// </summary>
    public object Clone() => new CategoryPrototypes<TPrototype>(DisplayTitleKey, DisplayDescriptionKey, IconKey, Parent);
}
