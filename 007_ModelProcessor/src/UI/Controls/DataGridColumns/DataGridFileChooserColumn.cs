/*
 * Builds a FileChooserTextBox for each cell; its text is bound two-way to the row item, and its
 * watermark, tooltip and read-only state come from the column. Each generated control has its
 * LostFocus, TextChanged and KeyDown events wired to private handlers. Those handlers re-raise the
 * events through the column's own events, so one subscription on the column covers every cell. The
 * sender passed on is the cell's control, not the column.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ModelProcessorControls.Controls;

namespace ModelProcessor.UI.Controls.DataGridColumns
{
    internal class DataGridFileChooserColumn : AbsDataGridBoundColumn
    {
        public static readonly DependencyProperty WatermarkTextProperty
            = DependencyProperty.Register(nameof(WatermarkText), typeof(string), typeof(DataGridFileChooserColumn),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ContentIsReadOnlyProperty
            = DependencyProperty.Register(nameof(ContentIsReadOnly), typeof(bool), typeof(DataGridFileChooserColumn),
                new PropertyMetadata(false));

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var fileChooser = new FileChooserTextBox();

            var bind = Binding as Binding;
            // The PropertyChanged trigger pushes each text change to the row item at once instead
            // of waiting for focus to leave.
            var bd = new Binding
            {
                Path = bind!.Path,
                Mode = BindingMode.TwoWay,
                Source = dataItem,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };

            fileChooser.SetBinding(FileChooserTextBox.TextProperty, bd);
            fileChooser.LostFocus += OnLostFocus;
            fileChooser.TextChanged += OnTextChanged;
            fileChooser.SetBinding(FileChooserTextBox.WatermarkTextProperty,
                new Binding
                {
                    Path = new PropertyPath(nameof(WatermarkText)),
                    Mode = BindingMode.OneWay,
                    Source = this,
                });
            fileChooser.SetBinding(FrameworkElement.ToolTipProperty,
                new Binding
                {
                    Path = new PropertyPath(nameof(ToolTip)),
                    Mode = BindingMode.OneWay,
                    Source = this,
                });
            // ContentIsReadOnly defaults to false, so cells stay editable unless the column sets
            // it.
            fileChooser.SetBinding(System.Windows.Controls.Primitives.TextBoxBase.IsReadOnlyProperty,
                new Binding
                {
                    Path = new PropertyPath(nameof(ContentIsReadOnly)),
                    Mode = BindingMode.OneWay,
                    Source = this,
                });

            fileChooser.KeyDown += FileChooserOnKeyDown;
            fileChooser.SetResourceReference(FrameworkElement.StyleProperty, "TaskSettingsFileChooserTextBox");

            return fileChooser;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            TextChanged?.Invoke(sender, e);
        }

        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            LostFocus?.Invoke(sender, e);
        }

        public string WatermarkText
        {
            get => (string)GetValue(WatermarkTextProperty);
            set => SetValue(WatermarkTextProperty, value);
        }

        public bool ContentIsReadOnly
        {
            get => (bool)GetValue(ContentIsReadOnlyProperty);
            set => SetValue(ContentIsReadOnlyProperty, value);
        }

        /// <summary>
        /// Raised for a focus loss in any generated cell; handlers receive that cell's control as
        /// sender.
        /// </summary>
        public event RoutedEventHandler LostFocus;
        public new event TextChangedEventHandler TextChanged;
        public new event KeyEventHandler KeyDown;

        /// <summary>
        /// Passes the key event args on unchanged, so a handler that marks them handled affects the
        /// original key event.
        /// </summary>
        private void FileChooserOnKeyDown(object sender, KeyEventArgs e)
        {
            KeyDown?.Invoke(sender, e);
        }
    }
}
