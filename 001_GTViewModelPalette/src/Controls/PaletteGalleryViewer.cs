/*
 * Declares three viewer controls, for gallery, tree and list display. They share the
 * AbsPaletteViewer base and differ only in their default style key, so each one picks up the theme
 * style keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace GTViewModelPalette.Controls;

public class PaletteGalleryViewer : AbsPaletteViewer
{
    static PaletteGalleryViewer()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(PaletteGalleryViewer), new FrameworkPropertyMetadata(typeof(PaletteGalleryViewer)));
    }
}


public class PaletteTreeViewer : AbsPaletteViewer
{
    static PaletteTreeViewer()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(PaletteTreeViewer), new FrameworkPropertyMetadata(typeof(PaletteTreeViewer)));
    }
}

public class PaletteListViewer : AbsPaletteViewer
{
    static PaletteListViewer()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(PaletteListViewer), new FrameworkPropertyMetadata(typeof(PaletteListViewer)));
    }
}
