/*
 * Chooses a data template from a PaletteViewMode value, returning GalleryTemplate or TreeTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace GTViewModelPalette.Controls;

public class PaletteViewModeContentSelector : DataTemplateSelector
{
    public DataTemplate? GalleryTemplate { get; set; }

    public DataTemplate? TreeTemplate { get; set; }


    public override DataTemplate? SelectTemplate(object? item, DependencyObject container)
    {

        // Null or an unset binding value gives no template; any value other than Gallery or Tree
        // makes the switch expression throw.
        if (item == null || item == DependencyProperty.UnsetValue)
            return null;
        return (PaletteViewMode)item switch
            {
                PaletteViewMode.Gallery => GalleryTemplate,
                PaletteViewMode.Tree => TreeTemplate
            };
            
    }
}
