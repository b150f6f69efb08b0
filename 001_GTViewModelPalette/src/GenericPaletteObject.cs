using System.Collections;

using CommunityToolkit.Mvvm.ComponentModel;

namespace GTViewModelPalette;

/// <summary>
/// A palette node that only groups other nodes, such as the root of a manager's palette. Add
/// collects children; Elements shows them only after UpdateCache, so a batch of additions is
/// published once.
/// </summary>
public class GenericPaletteObject<T> : ObservableObject, IPaletteContainerObject, IEnumerable<T> where T : IPaletteObject
{
    private readonly List<T> _children = new();
    private IReadOnlyCollection<IPaletteObject> _elements = Array.Empty<IPaletteObject>();
    private bool _isExpanded;

    public string DisplayTitleKey { get; set; } = "";

    public string DisplayDescriptionKey => "";

    public string IconKey => "";

    public string BorderBrushKey => "";

    public string BackgroundBrushKey => "";

    public IPaletteObject Parent => null!;

    public Type ElementType => typeof(T);

    public IReadOnlyCollection<IPaletteObject> Elements => _elements;

    public bool IsExpanded
    {
        get => _isExpanded;
        set => SetProperty(ref _isExpanded, value);
    }

    public void Add(IPaletteObject paletteObject)
    {
        _children.Add((T)paletteObject);
    }

    public void UpdateCache()
    {
        _elements = _children.Cast<IPaletteObject>().ToList().AsReadOnly();
        OnPropertyChanged(nameof(Elements));
    }

    /// <summary>
    /// The copy has the same title and no children, so a search can fill it with the matches only.
    /// </summary>
    public object Clone()
    {
        return new GenericPaletteObject<T> { DisplayTitleKey = DisplayTitleKey };
    }

    public IEnumerator<T> GetEnumerator() => _children.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
