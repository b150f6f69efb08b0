/*
 * Builds a ComboBox for each cell; its selection is bound two-way to a path on the row item, while
 * its list, item template and panel come from the column's own dependency properties. Setting
 * those once on the column feeds every cell. Later changes also reach cells already generated,
 * because each cell binds one-way to the column instance rather than copying the values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ModelProcessor.UI.Controls.DataGridColumns
{
    internal class DataGridComboBoxRoColumn : AbsDataGridBoundColumn
    {
        /// <summary>
        /// Typed as object, but the value reaches each ComboBox's ItemsSource, so it has to be an
        /// enumerable for the list to fill.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty
            = DependencyProperty.Register(nameof(ItemsSource), typeof(object), typeof(DataGridComboBoxRoColumn),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ItemTemplateProperty
            = DependencyProperty.Register(nameof(ItemTemplate), typeof(DataTemplate), typeof(DataGridComboBoxRoColumn),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ItemsPanelProperty
            = DependencyProperty.Register(nameof(ItemsPanel), typeof(ItemsPanelTemplate),
                typeof(DataGridComboBoxRoColumn), new PropertyMetadata(null));

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public ItemsPanelTemplate ItemsPanel
        {
            get => (ItemsPanelTemplate)GetValue(ItemsPanelProperty);
            set => SetValue(ItemsPanelProperty, value);
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement combobox = new ComboBox();

            // As in the check-box column, only the path of the column's Binding is reused, with
            // the row item as source; a value that is not a Binding throws here.
            var bind = Binding as Binding;
            var bd = new Binding
            {
                Path = bind!.Path,
                Mode = BindingMode.TwoWay,
                Source = dataItem,
            };

            // With no SelectedValuePath set, SelectedValue is the chosen item itself, so that item
            // is what gets written to the row property.
            combobox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedValueProperty, bd);
            combobox.SetBinding(FrameworkElement.ToolTipProperty,
                new Binding
                {
                    Path = new PropertyPath(nameof(ToolTip)),
                    Mode = BindingMode.OneWay,
                    Source = this,
                });

            // The list, template and panel are bound one-way from the column, so all cells share
            // the same source.
            combobox.SetBinding(ItemsControl.ItemsSourceProperty,
                new Binding
                { Path = new PropertyPath(nameof(ItemsSource)), Mode = BindingMode.OneWay, Source = this });

            combobox.SetBinding(ItemsControl.ItemTemplateProperty,
                new Binding
                { Path = new PropertyPath(nameof(ItemTemplate)), Mode = BindingMode.OneWay, Source = this });

            combobox.SetBinding(ItemsControl.ItemsPanelProperty,
                new Binding
                { Path = new PropertyPath(nameof(ItemsPanel)), Mode = BindingMode.OneWay, Source = this });

            return combobox;
        }
    }
}
