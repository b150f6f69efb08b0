/*
 * Picks SelectedItemTemplate when the container's templated parent is a ComboBox, as for the
 * selection box in the ComboBox's own template, and ItemTemplate for everything else, including
 * dropdown items.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.UI.Controls.Batch;

public class ComboBoxItemTemplateSelector : DataTemplateSelector
{
	public DataTemplate SelectedItemTemplate { get; set; }
	public DataTemplate ItemTemplate { get; set; }

	public override DataTemplate SelectTemplate(
		object item,
		DependencyObject container)
	{
		var itemContainer = container as FrameworkElement;
		if (itemContainer != null) {
			var parent = itemContainer.TemplatedParent;
			if (parent != null) {
				if (parent is ComboBox) {
					return SelectedItemTemplate;
				}
			}
		}

		return ItemTemplate;
	}
}
