using GTViewModelPalette;

namespace ModelProcessor.Filters;

/// <summary>
/// A palette item that can be dropped into a filter tree.
/// </summary>
public interface IFilterPaletteObject : IPaletteObject
{
}
