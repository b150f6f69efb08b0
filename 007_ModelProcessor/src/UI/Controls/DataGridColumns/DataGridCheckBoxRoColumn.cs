/*
 * Builds a centred, styled CheckBox for each cell; its checked state is bound two-way straight to
 * the row item, and its tooltip follows the column's ToolTip.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ModelProcessor.UI.Controls.DataGridColumns
{
    internal class DataGridCheckBoxRoColumn : AbsDataGridBoundColumn
    {
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement checkbox = new CheckBox();

            checkbox.HorizontalAlignment = HorizontalAlignment.Center;

            // The column's Binding must be a plain Binding, or bind is null and reading its Path
            // throws; only the path is reused, so converters on it are dropped.
            var bind = Binding as Binding;
            var bd = new Binding
            {
                Path = bind!.Path,
                Mode = BindingMode.TwoWay,
                Source = dataItem,
            };

            checkbox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, bd);
            checkbox.SetBinding(FrameworkElement.ToolTipProperty,
                new Binding
                {
                    Path = new PropertyPath(nameof(ToolTip)),
                    Mode = BindingMode.OneWay,
                    Source = this,
                });

            // The style is resolved by key at runtime, so it tracks later changes to that
            // resource.
            checkbox.SetResourceReference(FrameworkElement.StyleProperty, "TaskSettingsCheckbox");

            return checkbox;
        }
    }
}
