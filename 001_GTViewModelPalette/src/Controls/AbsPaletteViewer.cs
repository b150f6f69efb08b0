using System.Windows.Controls;

namespace GTViewModelPalette.Controls;

/// <summary>
/// Base of the palette viewers; each viewer takes its look from its own default style.
/// </summary>
public abstract class AbsPaletteViewer : Control
{
}
