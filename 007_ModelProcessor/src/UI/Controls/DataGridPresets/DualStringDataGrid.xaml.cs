/*
 * Hosts an editable two-column grid of StringTuple rows, keeping a blank row at the end of the
 * bound collection for entering new pairs. The ItemsSource change callback seeds that row when a
 * collection is bound. The text-changed handler adds a new blank row as soon as the last row gets
 * text, and the lost-focus handler trims extra blank rows back to one. The other dependency
 * properties only store titles, tooltips, icons, watermarks and the SecondIsRegex flag, and
 * nothing in this file reads them.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.UI.Controls.DataGridPresets
{
    public partial class DualStringDataGrid : UserControl
    {
        public DualStringDataGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The property metadata requires a static callback. This one forwards to the instance
        /// method when the sender is a DualStringDataGrid.
        /// </summary>
        private static void OnItemsSourceChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DualStringDataGrid source)
            {
                source.OnItemsSourceChanged(e);
            }
        }

        /// <summary>
        /// Runs only when the collection itself is reassigned. [] becomes [blank], [x] becomes [x,
        /// blank], and a collection that already ends in a blank row is left alone; a null value is
        /// ignored.
        /// </summary>
        private void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is ObservableCollection<StringTuple> coll)
            {
                if (coll.Count == 0)
                {
                    coll.Add(new StringTuple());
                }

                if (coll[^1].First.Length > 0
                 || coll[^1].Second.Length > 0)
                {
                    coll.Add(new StringTuple());
                }
            }
        }
        
        public ObservableCollection<StringTuple> ItemsSource
        {
            get => (ObservableCollection<StringTuple>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// The change callback is registered here, so adding or removing items inside the
        /// collection does not trigger it.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(ObservableCollection<StringTuple>),
                                        typeof(DualStringDataGrid), new PropertyMetadata(null, OnItemsSourceChangedStatic));

        #region Fix: https://stackoverflow.com/questions/4614852/hooking-onto-events-in-user-controls

        public string TooltipTitleFirst
        {
            get => (string)GetValue(TooltipTitleFirstProperty);
            set => SetValue(TooltipTitleFirstProperty, value);
        }

        public static readonly DependencyProperty TooltipTitleFirstProperty =
            DependencyProperty.Register(nameof(TooltipTitleFirst), typeof(string), typeof(DualStringDataGrid), new PropertyMetadata(null));

        public string TooltipTitleSecond
        {
            get => (string)GetValue(TooltipTitleSecondProperty);
            set => SetValue(TooltipTitleSecondProperty, value);
        }

        public static readonly DependencyProperty TooltipTitleSecondProperty =
            DependencyProperty.Register(nameof(TooltipTitleSecond), typeof(string), typeof(DualStringDataGrid), new PropertyMetadata(null));

        public string TooltipDescriptionFirst
        {
            get => (string)GetValue(TooltipDescriptionFirstProperty);
            set => SetValue(TooltipDescriptionFirstProperty, value);
        }

        public static readonly DependencyProperty TooltipDescriptionFirstProperty =
            DependencyProperty.Register(nameof(TooltipDescriptionFirst), typeof(string), typeof(DualStringDataGrid), new PropertyMetadata(null));

        public string TooltipDescriptionSecond
        {
            get => (string)GetValue(TooltipDescriptionSecondProperty);
            set => SetValue(TooltipDescriptionSecondProperty, value);
        }

        public static readonly DependencyProperty TooltipDescriptionSecondProperty =
            DependencyProperty.Register(nameof(TooltipDescriptionSecond), typeof(string), typeof(DualStringDataGrid), new PropertyMetadata(null));

        public UIElement TooltipIconFirst
        {
            get => (UIElement)GetValue(TooltipIconFirstProperty);
            set => SetValue(TooltipIconFirstProperty, value);
        }

        public static readonly DependencyProperty TooltipIconFirstProperty =
            DependencyProperty.Register(nameof(TooltipIconFirst), typeof(UIElement), typeof(DualStringDataGrid), new PropertyMetadata(null));

        public UIElement TooltipIconSecond
        {
            get => (UIElement)GetValue(TooltipIconSecondProperty);
            set => SetValue(TooltipIconSecondProperty, value);
        }

        public static readonly DependencyProperty TooltipIconSecondProperty =
            DependencyProperty.Register(nameof(TooltipIconSecond), typeof(UIElement), typeof(DualStringDataGrid), new PropertyMetadata(null));

        public string WatermarkTextFirst
        {
            get => (string)GetValue(WatermarkTextFirstProperty);
            set => SetValue(WatermarkTextFirstProperty, value);
        }

        public static readonly DependencyProperty WatermarkTextFirstProperty =
            DependencyProperty.Register(nameof(WatermarkTextFirst), typeof(string), typeof(DualStringDataGrid), new PropertyMetadata(null));


        public string WatermarkTextSecond
        {
            get => (string)GetValue(WatermarkTextSecondProperty);
            set => SetValue(WatermarkTextSecondProperty, value);
        }

        public static readonly DependencyProperty WatermarkTextSecondProperty =
            DependencyProperty.Register(nameof(WatermarkTextSecond), typeof(string), typeof(DualStringDataGrid), new PropertyMetadata(null));

        public bool SecondIsRegex
        {
            get => (bool)GetValue(SecondIsRegexProperty);
            set => SetValue(SecondIsRegexProperty, value);
        }

        /// <summary>
        /// Defaults to true, while the string and element properties above default to null.
        /// </summary>
        public static readonly DependencyProperty SecondIsRegexProperty =
            DependencyProperty.Register(nameof(SecondIsRegex), typeof(bool), typeof(DualStringDataGrid), new PropertyMetadata(true));

        #endregion // https://stackoverflow.com/questions/4614852/hooking-onto-events-in-user-controls

        /// <summary>
        /// If the last row has text in either part, a blank row is appended. Otherwise rows are
        /// removed from the end while the last two are both blank, so [x, y, blank, blank] becomes
        /// [x, y, blank]. An empty list simply gets its first blank row.
        /// </summary>
        private void DataGridRegexTextBoxColumn_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (ItemsSource.Count == 0)
            {
                ItemsSource.Add(new StringTuple());
                return;
            }

            if (!string.IsNullOrEmpty(ItemsSource[^1].First)
             || !string.IsNullOrEmpty(ItemsSource[^1].Second))
            {
                ItemsSource.Add(new StringTuple());
                return;
            }

            // Count > 1 protects the ^2 index and stops at a single row, so a list of only blank
            // rows keeps one placeholder.
            while (ItemsSource.Count > 1 &&
                   string.IsNullOrEmpty(ItemsSource[^2].First)
                && string.IsNullOrEmpty(ItemsSource[^2].Second)
                && string.IsNullOrEmpty(ItemsSource[^1].First)
                && string.IsNullOrEmpty(ItemsSource[^1].Second))
            {
                ItemsSource.RemoveAt(ItemsSource.Count - 1);
            }
        }
        
        /// <summary>
        /// Only the last row is checked. If either part has text, a new blank row is appended, so
        /// typing the first character into the placeholder opens the next row at once. A blank last
        /// row returns with no change.
        /// </summary>
        private void DataGridRegexTextBoxColumn_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(ItemsSource[^1].First)
             && string.IsNullOrEmpty(ItemsSource[^1].Second))
            {
                return;
            }

            ItemsSource.Add(new StringTuple());
        }
    }
}
