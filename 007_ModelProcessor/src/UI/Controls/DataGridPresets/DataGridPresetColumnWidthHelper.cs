/*
 * Splits a DataGrid's free width evenly among its visible bound columns while the other visible
 * columns keep their current width. On the first call with an applied template it hooks the grid's
 * ScrollViewer, so later viewport width changes run the calculation again, and it subtracts the
 * vertical scrollbar width while that bar is shown.
 */
namespace ModelProcessor.UI.Controls.DataGridPresets;

using System.Windows;
using System.Windows.Controls;

internal static class DataGridPresetColumnWidthHelper
{
    /// <summary>
    /// Per-grid flag set when the ScrollChanged handler is added, so repeated calls never add a
    /// second handler.
    /// </summary>
    private static readonly DependencyProperty ScrollChangedHandlerAddedProperty = DependencyProperty.RegisterAttached(
        "ScrollChangedHandlerAdded",
        typeof(bool),
        typeof(DataGridPresetColumnWidthHelper),
        new PropertyMetadata(false));

    public static void UpdateVariableColumnWidths(DataGrid dataGrid, double availableWidth)
    {
        // Finds nothing until the grid's template is applied; then no handler is added and no
        // scrollbar width is subtracted.
        if (dataGrid.Template.FindName("DG_ScrollViewer", dataGrid) is ScrollViewer scrollViewer)
        {
            if (!(bool)dataGrid.GetValue(ScrollChangedHandlerAddedProperty))
            {
                // Only recalculate when the viewport width has changed, other scroll changes would mess up the column width calculations
                scrollViewer.ScrollChanged += (_, e) =>
                {
                    if (Math.Abs(e.ViewportWidthChange) > 0.1)
                    {
                        // The handler passes the grid's ActualWidth, not the width given to the
                        // first call.
                        UpdateVariableColumnWidths(dataGrid, dataGrid.ActualWidth);
                    }
                };

                dataGrid.SetValue(ScrollChangedHandlerAddedProperty, true);
            }

            if (scrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible)
            {
                availableWidth -= SystemParameters.VerticalScrollBarWidth;
            }
        }

        double fixedWidthSum = 0;
        int variableWidthCount = 0;
        foreach (DataGridColumn column in dataGrid.Columns)
        {
            if (column.Visibility != Visibility.Visible)
            {
                continue;
            }

            // Bound columns share the leftover width; any other visible column counts with its
            // ActualWidth.
            if (column is DataGridBoundColumn)
            {
                variableWidthCount++;
            }
            else
            {
                fixedWidthSum += column.ActualWidth;
            }
        }

        if (variableWidthCount == 0)
        {
            return;
        }

        // Example: 500 available, scrollbar shown (say 17) leaves 483; a template column of 83
        // leaves 400, so two bound columns get 200 each. A negative remainder is clamped to 0.
        double variableWidth = Math.Max(0, availableWidth - fixedWidthSum) / variableWidthCount;
        foreach (DataGridColumn column in dataGrid.Columns)
        {
            if (column.Visibility != Visibility.Visible || column is not DataGridBoundColumn)
            {
                continue;
            }

            // MinWidth wins when the share is smaller, so the columns together may exceed the
            // available width.
            double proposedWidth = Math.Max(column.MinWidth, variableWidth);
            // Changes of 0.1 or less are skipped, so rounding noise does not cause a new width
            // assignment.
            if (Math.Abs(column.Width.Value - proposedWidth) > 0.1)
            {
                column.Width = new DataGridLength(proposedWidth);
            }
        }
    }
}
