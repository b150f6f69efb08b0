/*
 * A palette object with four read-only flags telling whether it may be added to the header, body,
 * footer or resources.
 */
using ModelProcessor.CommonSource.MPZDataModels;
using GTViewModelPalette;

namespace ModelProcessor.CommonSource.Palette;

public interface ITaskPaletteObject : IPaletteObject
{
    public bool CanBeAddedToHeader { get; }
    public bool CanBeAddedToBody { get; }
    public bool CanBeAddedToFooter { get; }
    public bool CanBeAddedToResources { get; }
}
