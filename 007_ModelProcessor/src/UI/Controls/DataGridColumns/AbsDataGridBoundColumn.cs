/*
 * Common base for the display-only grid columns below: it gives each derived column a ToolTip
 * dependency property for its cells to bind to, and blocks edit mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.UI.Controls.DataGridColumns
{
    internal abstract class AbsDataGridBoundColumn : DataGridBoundColumn
    {
        public static readonly DependencyProperty ToolTipProperty
            = DependencyProperty.Register(nameof(ToolTip), typeof(ToolTip), typeof(AbsDataGridBoundColumn),
                new PropertyMetadata(null));

        public ToolTip ToolTip
        {
            get => (ToolTip)GetValue(ToolTipProperty);
            set => SetValue(ToolTipProperty, value);
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            // Edit mode is unsupported, so derived columns bind their display element directly to
            // the row item instead.
            throw new NotSupportedException($"Please set the surrounding DataGrid to Read-Only for this column!");
        }
    }
}
