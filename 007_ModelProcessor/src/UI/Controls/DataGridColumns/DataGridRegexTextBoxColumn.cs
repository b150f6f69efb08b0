/*
 * Builds a RegexTextBox for each cell that shows a value from the row item and takes its watermark
 * and tooltip from the column. The control's LostFocus, TextBoxLostFocus, TextChanged and KeyDown
 * events are re-raised through matching column events. Subscribers on the column therefore hear
 * from every cell, with the cell's control as sender.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ModelProcessor.UI.Controls.DataGridColumns
{
    internal class DataGridRegexTextBoxColumn : AbsDataGridBoundColumn
    {
        public static readonly DependencyProperty WatermarkTextProperty
            = DependencyProperty.Register(nameof(WatermarkText), typeof(string), typeof(DataGridRegexTextBoxColumn),
                new PropertyMetadata(null));

        public string WatermarkText
        {
            get => (string)GetValue(WatermarkTextProperty);
            set => SetValue(WatermarkTextProperty, value);
        }

        public event RoutedEventHandler LostFocus;

        private void RegexTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            LostFocus?.Invoke(sender, e);
        }

        /// <summary>
        /// Forwarded separately from LostFocus, so subscribers can listen to either of the
        /// control's two focus events.
        /// </summary>
        public event RoutedEventHandler TextBoxLostFocus;

        private void RegexTextBox_TextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            TextBoxLostFocus?.Invoke(sender, e);
        }

        public new event TextChangedEventHandler TextChanged;

        private void RegexTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextChanged?.Invoke(sender, e);
        }

        public new event KeyEventHandler KeyDown;

        private void RegexTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            KeyDown?.Invoke(sender, e);
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var regexTextBox = new RegexTextBox.RegexTextBox();

            var bind = Binding as Binding;
            // Unlike the other columns, this binding is one-way: the row value fills the control's
            // Content, but edits in the control do not reach the row item through this binding.
            var bd = new Binding
            {
                Path = bind!.Path,
                Mode = BindingMode.OneWay,
                Source = dataItem
            };

            regexTextBox.SetBinding(RegexTextBox.RegexTextBox.ContentProperty, bd);
            regexTextBox.SetBinding(RegexTextBox.RegexTextBox.WatermarkTextProperty,
                new Binding
                {
                    Path = new PropertyPath(nameof(WatermarkText)),
                    Mode = BindingMode.OneWay,
                    Source = this,
                });
            regexTextBox.SetBinding(FrameworkElement.ToolTipProperty,
                new Binding
                {
                    Path = new PropertyPath(nameof(ToolTip)),
                    Mode = BindingMode.OneWay,
                    Source = this,
                });

            // Stretch lets the control fill the cell's width rather than sizing to its content.
            regexTextBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            regexTextBox.LostFocus += RegexTextBox_LostFocus;
            regexTextBox.TextBoxLostFocus += RegexTextBox_TextBoxLostFocus;
            regexTextBox.TextChanged += RegexTextBox_TextChanged;
            regexTextBox.KeyDown += RegexTextBox_KeyDown;

            return regexTextBox;
        }
    }
}
