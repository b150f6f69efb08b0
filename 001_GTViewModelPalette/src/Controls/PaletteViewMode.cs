/*
 * Selects Palette's display: Gallery drills down one level per click, while Tree expands nodes in
 * place.
 */
namespace GTViewModelPalette.Controls;

public enum PaletteViewMode
{
    Gallery,
    Tree
}
