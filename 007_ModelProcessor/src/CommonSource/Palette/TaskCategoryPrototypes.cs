using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using GTViewModelPalette;

namespace ModelProcessor.CommonSource.Palette;

/// <summary>
/// A category of the task palette, holding the prototypes of its tasks. Added items show in
/// Elements after UpdateCache.
/// </summary>
public class TaskCategoryPrototypes : ObservableObject, IPaletteContainerObject
{
    private readonly List<IPaletteObject> _children = [];
    private IReadOnlyCollection<IPaletteObject> _elements = [];
    private bool _isExpanded;

    public TaskCategoryPrototypes(string titleKey, string descriptionKey, string iconKey, IPaletteObject parent)
    {
        DisplayTitleKey = titleKey;
        DisplayDescriptionKey = descriptionKey;
        IconKey = iconKey;
        Parent = parent;
    }

    public string DisplayTitleKey { get; }

    public string DisplayDescriptionKey { get; }

    public string IconKey { get; }

    public Type ElementType => typeof(TaskPrototype);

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
    /// The copy has the same keys and no tasks, so a search can fill it with the matches only.
    /// </summary>
    public object Clone() => new TaskCategoryPrototypes(DisplayTitleKey, DisplayDescriptionKey, IconKey, Parent);
}
