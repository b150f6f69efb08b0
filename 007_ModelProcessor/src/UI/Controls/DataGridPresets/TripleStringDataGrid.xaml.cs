/*
 * A WPF user control that edits an ObservableCollection of StringTriple rows, each holding three
 * strings, and keeps one blank row at the end for new input. Assigning a collection to ItemsSource
 * goes through a static property-changed callback to an instance method, which pads the collection
 * with a blank row. While the user edits, the text-changed and lost-focus handlers keep that
 * trailing blank row: they add one once the last row holds text, and on leaving a cell they trim
 * extra blank rows at the end. The remaining dependency properties hold per-column tooltip,
 * watermark and header values, which default to null.
 */
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows;

namespace ModelProcessor.UI.Controls.DataGridPresets
{
    /// <summary>
    /// Логика взаимодействия для TripleStringDataGrid.xaml
    /// </summary>
    public partial class TripleStringDataGrid : UserControl
    {
        /// <summary>
        /// Holds the edited rows. The changed callback runs only when a different collection
        /// instance is assigned, not when rows are added to or removed from the same collection.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource),
                typeof(ObservableCollection<StringTriple>),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null, OnItemsSourceChangedStatic));

        /// <summary>
        /// Defaults to None, so headers stay hidden unless a caller sets this property.
        /// </summary>
        public static readonly DependencyProperty HeadersVisibilityProperty =
            DependencyProperty.Register(nameof(HeadersVisibility),
                typeof(DataGridHeadersVisibility),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(DataGridHeadersVisibility.None));

        /// <summary>
        /// The First, Second and Third variants here and below each hold one value per column.
        /// Nothing in this class reads them apart from their own getters.
        /// </summary>
        public static readonly DependencyProperty TooltipTitleFirstProperty =
            DependencyProperty.Register(nameof(TooltipTitleFirst),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty TooltipTitleSecondProperty =
            DependencyProperty.Register(nameof(TooltipTitleSecond),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty TooltipTitleThirdProperty =
            DependencyProperty.Register(nameof(TooltipTitleThird),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty TooltipDescriptionFirstProperty =
            DependencyProperty.Register(nameof(TooltipDescriptionFirst),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty TooltipDescriptionSecondProperty =
            DependencyProperty.Register(nameof(TooltipDescriptionSecond),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty TooltipDescriptionThirdProperty =
            DependencyProperty.Register(nameof(TooltipDescriptionThird),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        /// <summary>
        /// The icons are typed as UIElement, so a caller can pass any visual element rather than
        /// only an image.
        /// </summary>
        public static readonly DependencyProperty TooltipIconFirstProperty =
            DependencyProperty.Register(nameof(TooltipIconFirst),
                typeof(UIElement),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty TooltipIconSecondProperty =
            DependencyProperty.Register(nameof(TooltipIconSecond),
                typeof(UIElement),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty TooltipIconThirdProperty =
            DependencyProperty.Register(nameof(TooltipIconThird),
                typeof(UIElement),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        /// <summary>
        /// Watermark strings, one per column, with a null default like the tooltip texts.
        /// </summary>
        public static readonly DependencyProperty WatermarkTextFirstProperty =
            DependencyProperty.Register(nameof(WatermarkTextFirst),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty WatermarkTextSecondProperty =
            DependencyProperty.Register(nameof(WatermarkTextSecond),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty WatermarkTextThirdProperty =
            DependencyProperty.Register(nameof(WatermarkTextThird),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        /// <summary>
        /// Header strings, one per column. They show only when HeadersVisibility allows headers.
        /// </summary>
        public static readonly DependencyProperty ColumnHeaderFirstProperty =
            DependencyProperty.Register(nameof(ColumnHeaderFirst),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ColumnHeaderSecondProperty =
            DependencyProperty.Register(nameof(ColumnHeaderSecond),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ColumnHeaderThirdProperty =
            DependencyProperty.Register(nameof(ColumnHeaderThird),
                typeof(string),
                typeof(TripleStringDataGrid),
                new PropertyMetadata(null));
        /// <summary>
        /// Setting HeadersVisibility before InitializeComponent stores a local value equal to the
        /// default. An attribute on the control's instance markup is applied after construction and
        /// replaces it.
        /// </summary>
        public TripleStringDataGrid()
        {
            HeadersVisibility = DataGridHeadersVisibility.None;
            InitializeComponent();
        }

        /// <summary>
        /// WPF property-changed callbacks must be static, so this one casts the sender and forwards
        /// to the instance method. If the sender is another type, nothing happens.
        /// </summary>
        private static void OnItemsSourceChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TripleStringDataGrid ownerDataGrid)
            {
                ownerDataGrid.OnItemsSourceChanged(e);
            }
        }

        /// <summary>
        /// Runs only for a non-null new collection. Clearing ItemsSource to null skips all padding.
        /// </summary>
        private void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is ObservableCollection<StringTriple> newCollection)
            {
                // An empty collection first gets a blank row. The check below then sees that blank
                // row and adds nothing, so the result has exactly one row.
                if (newCollection.Count == 0)
                {
                    newCollection.Add(new StringTriple());
                }

                // Appends a blank row when any field of the last row is non-empty. For example,
                // [("a","","")] becomes [("a","",""), ("","","")]. A collection that already ends
                // in a blank row is left unchanged.
                if (newCollection[^1].First.Length != 0 || 
                    newCollection[^1].Second.Length != 0 ||
                    newCollection[^1].Third.Length != 0)
                {
                    newCollection.Add(new StringTriple());
                }
            }
        }

        /// <summary>
        /// Like all wrappers below, this one only forwards to GetValue and SetValue. Bindings and
        /// XAML set the dependency property directly and bypass these setters, so extra logic
        /// placed here would not run for them.
        /// </summary>
        public DataGridHeadersVisibility HeadersVisibility
        {
            get => (DataGridHeadersVisibility)GetValue(HeadersVisibilityProperty);
            set => SetValue(HeadersVisibilityProperty, value);
        }

        public ObservableCollection<StringTriple> ItemsSource
        {
            get => (ObservableCollection<StringTriple>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string TooltipTitleFirst
        {
            get => (string)GetValue(TooltipTitleFirstProperty);
            set => SetValue(TooltipTitleFirstProperty, value);
        }

        public string TooltipTitleSecond
        {
            get => (string)GetValue(TooltipTitleSecondProperty);
            set => SetValue(TooltipTitleSecondProperty, value);
        }

        public string TooltipTitleThird
        {
            get => (string)GetValue(TooltipTitleThirdProperty);
            set => SetValue(TooltipTitleThirdProperty, value);
        }

        public string TooltipDescriptionFirst
        {
            get => (string)GetValue(TooltipDescriptionFirstProperty);
            set => SetValue(TooltipDescriptionFirstProperty, value);
        }

        public string TooltipDescriptionSecond
        {
            get => (string)GetValue(TooltipDescriptionSecondProperty);
            set => SetValue(TooltipDescriptionSecondProperty, value);
        }

        public string TooltipDescriptionThird
        {
            get => (string)GetValue(TooltipDescriptionThirdProperty);
            set => SetValue(TooltipDescriptionThirdProperty, value);
        }

        public UIElement TooltipIconFirst
        {
            get => (UIElement)GetValue(TooltipIconFirstProperty);
            set => SetValue(TooltipIconFirstProperty, value);
        }

        public UIElement TooltipIconSecond
        {
            get => (UIElement)GetValue(TooltipIconSecondProperty);
            set => SetValue(TooltipIconSecondProperty, value);
        }

        public UIElement TooltipIconThird
        {
            get => (UIElement)GetValue(TooltipIconThirdProperty);
            set => SetValue(TooltipIconThirdProperty, value);
        }

        public string WatermarkTextFirst
        {
            get => (string)GetValue(WatermarkTextFirstProperty);
            set => SetValue(WatermarkTextFirstProperty, value);
        }

        public string WatermarkTextSecond
        {
            get => (string)GetValue(WatermarkTextSecondProperty);
            set => SetValue(WatermarkTextSecondProperty, value);
        }

        public string WatermarkTextThird
        {
            get => (string)GetValue(WatermarkTextThirdProperty);
            set => SetValue(WatermarkTextThirdProperty, value);
        }

        public string ColumnHeaderFirst
        {
            get => (string)GetValue(ColumnHeaderFirstProperty);
            set => SetValue(ColumnHeaderFirstProperty, value);
        }

        public string ColumnHeaderSecond
        {
            get => (string)GetValue(ColumnHeaderSecondProperty);
            set => SetValue(ColumnHeaderSecondProperty, value);
        }

        public string ColumnHeaderThird
        {
            get => (string)GetValue(ColumnHeaderThirdProperty);
            set => SetValue(ColumnHeaderThirdProperty, value);
        }

        /// <summary>
        /// On leaving a cell, either adds a trailing blank row or trims surplus blank rows, so the
        /// collection ends with exactly one blank row.
        /// </summary>
        private void DataGridRegexTextBoxColumn_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // An empty collection gets a single blank row and the method stops, because the trim
            // loop below needs at least one row.
            if (ItemsSource.Count == 0) { ItemsSource.Add(new StringTriple()); return;}
            // A last row that is blank, meaning every field is null or empty, falls through to the
            // trim loop. A last row with any text gets a new blank row appended, and the method
            // returns.
            if (string.IsNullOrEmpty(ItemsSource[^1].First) && string.IsNullOrEmpty(ItemsSource[^1].Second) &&
                string.IsNullOrEmpty(ItemsSource[^1].Third))
            {
            }
            else
            {
                ItemsSource.Add(new StringTriple());
                return;
            }
            
            
            // Removes the last row while both it and the row before it are blank. For example,
            // [("a","",""), blank, blank] loses one blank row and stops at [("a","",""), blank],
            // because the second-to-last row holds text. The Count > 1 condition keeps a lone
            // blank row from being removed.
            while (ItemsSource.Count > 1 &&
                   string.IsNullOrEmpty(ItemsSource[^2].First) &&
                   string.IsNullOrEmpty(ItemsSource[^2].Second) &&
                   string.IsNullOrEmpty(ItemsSource[^2].Third) &&
                   string.IsNullOrEmpty(ItemsSource[^1].First) &&
                   string.IsNullOrEmpty(ItemsSource[^1].Second) &&
                   string.IsNullOrEmpty(ItemsSource[^1].Third))
            {
                // Removing from the end keeps every remaining row's index unchanged.
                ItemsSource.RemoveAt(ItemsSource.Count - 1);
            }
        }

        /// <summary>
        /// Called during typing. Once the last row holds any non-null, non-empty field, appends a
        /// blank row so another entry is always available. Unlike the lost-focus handler, it
        /// neither checks for an empty collection nor removes surplus blank rows.
        /// </summary>
        private void DataGridRegexTextBoxColumn_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(ItemsSource[^1].First) && string.IsNullOrEmpty(ItemsSource[^1].Second) &&
                string.IsNullOrEmpty(ItemsSource[^1].Third))
            {
            }
            else
                ItemsSource.Add(new StringTriple());
        }
    }
}
