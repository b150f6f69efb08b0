/*
 * Edits an observable list of five-field RegexValueQuintuple rows in a grid and keeps one blank
 * row at its end, so there is always an empty row to type a new entry into. The ItemsSource change
 * callback, the text-changed and lost-focus handlers, the clear button and the CSV import each add
 * or trim rows after their own change to restore that trailing blank row. The lost-focus handler
 * also collapses a run of blank rows at the end into one. The remaining dependency properties hold
 * settings for each of the five columns: tooltip title, description and icon, watermark, header
 * and whether the column holds a regex. The instance handlers read ItemsSource without a null
 * check, so a collection must be assigned before they run.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessorControls.DataClasses;
using NLog;

namespace ModelProcessor.UI.Controls.DataGridPresets;

/// <summary>
/// Interaction logic for QuintupleRegexDataGrid.xaml
/// </summary>
public partial class QuintupleRegexDataGrid {
    /// <summary>
    /// Starts with no grid headers. This local value is set before any attribute from the using
    /// XAML, which is applied after construction and replaces it.
    /// </summary>
    public QuintupleRegexDataGrid() {
        HeadersVisibility = DataGridHeadersVisibility.None;
        InitializeComponent();
    }

    /// <summary>
    /// Static callback registered in the ItemsSourceProperty metadata. WPF passes the owning
    /// object, and the call is forwarded to the instance method only when that object is this grid
    /// type.
    /// </summary>
    private static void OnItemsSourceChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        if (d is QuintupleRegexDataGrid grid) grid.OnItemsSourceChanged(e);
    }

    /// <summary>
    /// Runs only when a new collection is assigned, not when items inside it change. It subscribes
    /// to no collection events here, so later edits are handled by the text and focus handlers.
    /// </summary>
    private void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e) {
        // A null value is ignored, as is a value of any other type, and no rows are added in
        // either case.
        if (e.NewValue is not ObservableCollection<RegexValueQuintuple> items) return;
        // An empty list gets a first row so the grid has something to type into.
        if (items.Count == 0) items.Add(new RegexValueQuintuple());
        // Example: a collection of two filled rows becomes three, with the last one blank. A list
        // that already ends in a row with all five fields empty is left as it is.
        if (!items[^1].First.IsEmpty() || !items[^1].Second.IsEmpty() || !items[^1].Third.IsEmpty() || !items[^1].Fourth.IsEmpty() || !items[^1].Fifth.IsEmpty())
            items.Add(new RegexValueQuintuple());
    }

    #region DEPENDENCY PROPERTIES

    /// <summary>
    /// Defaults to null. The change callback normalizes each newly assigned collection.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
        nameof(ItemsSource), typeof(ObservableCollection<RegexValueQuintuple>), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null, OnItemsSourceChangedStatic));

    /// <summary>
    /// Registered on this class with a None default, so the grid starts without row or column
    /// headers unless a value is given.
    /// </summary>
    public static readonly DependencyProperty HeadersVisibilityProperty = DependencyProperty.Register(
        nameof(HeadersVisibility), typeof(DataGridHeadersVisibility), typeof(QuintupleRegexDataGrid), new PropertyMetadata(DataGridHeadersVisibility.None));

    /// <summary>
    /// Tooltip title for the first column. The Second to Fifth registrations below follow the same
    /// pattern, each with a null default.
    /// </summary>
    public static readonly DependencyProperty TooltipTitleFirstProperty = DependencyProperty.Register(
        nameof(TooltipTitleFirst), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipTitleSecondProperty = DependencyProperty.Register(
        nameof(TooltipTitleSecond), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipTitleThirdProperty = DependencyProperty.Register(
        nameof(TooltipTitleThird), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipTitleFourthProperty = DependencyProperty.Register(
        nameof(TooltipTitleFourth), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipTitleFifthProperty = DependencyProperty.Register(
        nameof(TooltipTitleFifth), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    /// <summary>
    /// Tooltip description text for each column, null by default.
    /// </summary>
    public static readonly DependencyProperty TooltipDescriptionFirstProperty = DependencyProperty.Register(
        nameof(TooltipDescriptionFirst), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipDescriptionSecondProperty = DependencyProperty.Register(
        nameof(TooltipDescriptionSecond), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipDescriptionThirdProperty = DependencyProperty.Register(
        nameof(TooltipDescriptionThird), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipDescriptionFourthProperty = DependencyProperty.Register(
        nameof(TooltipDescriptionFourth), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipDescriptionFifthProperty = DependencyProperty.Register(
        nameof(TooltipDescriptionFifth), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    /// <summary>
    /// Tooltip icon for each column, typed as UIElement and null by default, which is why the
    /// wrappers below are nullable.
    /// </summary>
    public static readonly DependencyProperty TooltipIconFirstProperty = DependencyProperty.Register(
        nameof(TooltipIconFirst), typeof(UIElement), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipIconSecondProperty = DependencyProperty.Register(
        nameof(TooltipIconSecond), typeof(UIElement), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipIconThirdProperty = DependencyProperty.Register(
        nameof(TooltipIconThird), typeof(UIElement), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipIconFourthProperty = DependencyProperty.Register(
        nameof(TooltipIconFourth), typeof(UIElement), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty TooltipIconFifthProperty = DependencyProperty.Register(
        nameof(TooltipIconFifth), typeof(UIElement), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    /// <summary>
    /// Watermark text for each column, null by default.
    /// </summary>
    public static readonly DependencyProperty WatermarkTextFirstProperty = DependencyProperty.Register(
        nameof(WatermarkTextFirst), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty WatermarkTextSecondProperty = DependencyProperty.Register(
        nameof(WatermarkTextSecond), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty WatermarkTextThirdProperty = DependencyProperty.Register(
        nameof(WatermarkTextThird), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty WatermarkTextFourthProperty = DependencyProperty.Register(
        nameof(WatermarkTextFourth), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty WatermarkTextFifthProperty = DependencyProperty.Register(
        nameof(WatermarkTextFifth), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    /// <summary>
    /// Header text for each column, null by default.
    /// </summary>
    public static readonly DependencyProperty ColumnHeaderFirstProperty = DependencyProperty.Register(
        nameof(ColumnHeaderFirst), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty ColumnHeaderSecondProperty = DependencyProperty.Register(
        nameof(ColumnHeaderSecond), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty ColumnHeaderThirdProperty = DependencyProperty.Register(
        nameof(ColumnHeaderThird), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty ColumnHeaderFourthProperty = DependencyProperty.Register(
        nameof(ColumnHeaderFourth), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    public static readonly DependencyProperty ColumnHeaderFifthProperty = DependencyProperty.Register(
        nameof(ColumnHeaderFifth), typeof(string), typeof(QuintupleRegexDataGrid), new PropertyMetadata(null));

    /// <summary>
    /// Regex flag for each column. All five default to true, so a consumer must set a flag to false
    /// explicitly to turn it off.
    /// </summary>
    public static readonly DependencyProperty FirstIsRegexProperty = DependencyProperty.Register(
        nameof(FirstIsRegex), typeof(bool), typeof(QuintupleRegexDataGrid), new PropertyMetadata(true));

    public static readonly DependencyProperty SecondIsRegexProperty = DependencyProperty.Register(
        nameof(SecondIsRegex), typeof(bool), typeof(QuintupleRegexDataGrid), new PropertyMetadata(true));

    public static readonly DependencyProperty ThirdIsRegexProperty = DependencyProperty.Register(
        nameof(ThirdIsRegex), typeof(bool), typeof(QuintupleRegexDataGrid), new PropertyMetadata(true));

    public static readonly DependencyProperty FourthIsRegexProperty = DependencyProperty.Register(
        nameof(FourthIsRegex), typeof(bool), typeof(QuintupleRegexDataGrid), new PropertyMetadata(true));

    public static readonly DependencyProperty FifthIsRegexProperty = DependencyProperty.Register(
        nameof(FifthIsRegex), typeof(bool), typeof(QuintupleRegexDataGrid), new PropertyMetadata(true));

    #endregion DEPENDENCY PROPERTIES

    /// <summary>
    /// CLR wrapper over the dependency property. Bindings and styles go through the property system
    /// directly and do not call this accessor.
    /// </summary>
    public DataGridHeadersVisibility HeadersVisibility {
        get => (DataGridHeadersVisibility) GetValue(HeadersVisibilityProperty);
        set => SetValue(HeadersVisibilityProperty, value);
    }

    /// <summary>
    /// Wrapper for the edited list. Assigning through it raises the change callback, just as a
    /// binding does.
    /// </summary>
    public ObservableCollection<RegexValueQuintuple> ItemsSource {
        get => (ObservableCollection<RegexValueQuintuple>) GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    /// <summary>
    /// Tidies the list after a cell loses focus. It makes sure a blank row follows the last filled
    /// row, and it removes surplus blank rows at the end so that only one remains.
    /// </summary>
    private void DataGridRegexTextBoxColumn_OnLostFocus(object sender, RoutedEventArgs e) {
        // An emptied list gets one blank row.
        if (ItemsSource.Count == 0) ItemsSource.Add(new RegexValueQuintuple());
        else {
            // If the last row holds any text, that row is no longer the blank entry row, so a new
            // blank row is appended below it.
            if ((ItemsSource[^1].First.IsEmpty() == false) || (ItemsSource[^1].Second.IsEmpty() == false) || (ItemsSource[^1].Third.IsEmpty() == false) ||
                (ItemsSource[^1].Fourth.IsEmpty() == false) || (ItemsSource[^1].Fifth.IsEmpty() == false)) ItemsSource.Add(new RegexValueQuintuple());
            else if (ItemsSource.Count > 1)
                while ((ItemsSource[^2].First.IsEmpty()) && (ItemsSource[^2].Second.IsEmpty()) && (ItemsSource[^2].Third.IsEmpty()) && (ItemsSource[^2].Fourth.IsEmpty()) && (ItemsSource[^2].Fifth.IsEmpty()) && (ItemsSource[^1].First.IsEmpty()) &&
                       (ItemsSource[^1].Second.IsEmpty()) && (ItemsSource[^1].Third.IsEmpty()) && (ItemsSource[^1].Fourth.IsEmpty()) && (ItemsSource[^1].Fifth.IsEmpty())) {
                    // The loop runs while both the last and the second-to-last rows are fully
                    // blank and removes one row at a time. Example: rows A, blank, blank, blank
                    // shrink to A, blank after two removals.
                    ItemsSource.RemoveAt(ItemsSource.Count - 1);
                    // Stops at one row because the loop condition reads ItemsSource[^2], which
                    // would be out of range with a single item. Example: two blank rows shrink to
                    // one and the loop ends here.
                    if (ItemsSource.Count == 1) break;
                }
        }
    }

    /// <summary>
    /// Appends a blank row when text changes and the last row then holds any text, so a new row
    /// appears without waiting for focus loss. It reads ItemsSource[^1] and therefore expects at
    /// least one row to exist.
    /// </summary>
    private void DataGridRegexTextBoxColumn_OnTextChanged(object sender, TextChangedEventArgs e) {
        if ((ItemsSource[^1].First.IsEmpty() == false) || (ItemsSource[^1].Second.IsEmpty() == false) || (ItemsSource[^1].Third.IsEmpty() == false) || (ItemsSource[^1].Fourth.IsEmpty() == false)
          || (ItemsSource[^1].Fifth.IsEmpty() == false))
            ItemsSource.Add(new RegexValueQuintuple());
    }


    public string TooltipTitleFirst {
        get => (string) GetValue(TooltipTitleFirstProperty);
        set => SetValue(TooltipTitleFirstProperty, value);
    }

    public string TooltipTitleSecond {
        get => (string) GetValue(TooltipTitleSecondProperty);
        set => SetValue(TooltipTitleSecondProperty, value);
    }

    public string TooltipTitleThird {
        get => (string) GetValue(TooltipTitleThirdProperty);
        set => SetValue(TooltipTitleThirdProperty, value);
    }

    public string TooltipTitleFourth {
        get => (string) GetValue(TooltipTitleFourthProperty);
        set => SetValue(TooltipTitleFourthProperty, value);
    }

    public string TooltipTitleFifth {
        get => (string) GetValue(TooltipTitleFifthProperty);
        set => SetValue(TooltipTitleFifthProperty, value);
    }

    public string TooltipDescriptionFirst {
        get => (string) GetValue(TooltipDescriptionFirstProperty);
        set => SetValue(TooltipDescriptionFirstProperty, value);
    }

    public string TooltipDescriptionSecond {
        get => (string) GetValue(TooltipDescriptionSecondProperty);
        set => SetValue(TooltipDescriptionSecondProperty, value);
    }

    public string TooltipDescriptionThird {
        get => (string) GetValue(TooltipDescriptionThirdProperty);
        set => SetValue(TooltipDescriptionThirdProperty, value);
    }

    public string TooltipDescriptionFourth {
        get => (string) GetValue(TooltipDescriptionFourthProperty);
        set => SetValue(TooltipDescriptionFourthProperty, value);
    }

    public string TooltipDescriptionFifth {
        get => (string) GetValue(TooltipDescriptionFifthProperty);
        set => SetValue(TooltipDescriptionFifthProperty, value);
    }

    /// <summary>
    /// Nullable because no icon is assigned by default.
    /// </summary>
    public UIElement? TooltipIconFirst {
        get => (UIElement?) GetValue(TooltipIconFirstProperty);
        set => SetValue(TooltipIconFirstProperty, value);
    }

    public UIElement? TooltipIconSecond {
        get => (UIElement?) GetValue(TooltipIconSecondProperty);
        set => SetValue(TooltipIconSecondProperty, value);
    }

    public UIElement? TooltipIconThird {
        get => (UIElement?) GetValue(TooltipIconThirdProperty);
        set => SetValue(TooltipIconThirdProperty, value);
    }

    public UIElement? TooltipIconFourth {
        get => (UIElement?) GetValue(TooltipIconFourthProperty);
        set => SetValue(TooltipIconFourthProperty, value);
    }

    public UIElement? TooltipIconFifth {
        get => (UIElement?) GetValue(TooltipIconFifthProperty);
        set => SetValue(TooltipIconFifthProperty, value);
    }

    public string WatermarkTextFirst {
        get => (string) GetValue(WatermarkTextFirstProperty);
        set => SetValue(WatermarkTextFirstProperty, value);
    }

    public string WatermarkTextSecond {
        get => (string) GetValue(WatermarkTextSecondProperty);
        set => SetValue(WatermarkTextSecondProperty, value);
    }

    public string WatermarkTextThird {
        get => (string) GetValue(WatermarkTextThirdProperty);
        set => SetValue(WatermarkTextThirdProperty, value);
    }

    public string WatermarkTextFourth {
        get => (string) GetValue(WatermarkTextFourthProperty);
        set => SetValue(WatermarkTextFourthProperty, value);
    }

    public string WatermarkTextFifth {
        get => (string) GetValue(WatermarkTextFifthProperty);
        set => SetValue(WatermarkTextFifthProperty, value);
    }

    public string ColumnHeaderFirst {
        get => (string) GetValue(ColumnHeaderFirstProperty);
        set => SetValue(ColumnHeaderFirstProperty, value);
    }

    public string ColumnHeaderSecond {
        get => (string) GetValue(ColumnHeaderSecondProperty);
        set => SetValue(ColumnHeaderSecondProperty, value);
    }

    public string ColumnHeaderThird {
        get => (string) GetValue(ColumnHeaderThirdProperty);
        set => SetValue(ColumnHeaderThirdProperty, value);
    }

    public string ColumnHeaderFourth {
        get => (string) GetValue(ColumnHeaderFourthProperty);
        set => SetValue(ColumnHeaderFourthProperty, value);
    }

    public string ColumnHeaderFifth {
        get => (string) GetValue(ColumnHeaderFifthProperty);
        set => SetValue(ColumnHeaderFifthProperty, value);
    }

    public bool FirstIsRegex {
        get => (bool) GetValue(FirstIsRegexProperty);
        set => SetValue(FirstIsRegexProperty, value);
    }

    public bool SecondIsRegex {
        get => (bool) GetValue(SecondIsRegexProperty);
        set => SetValue(SecondIsRegexProperty, value);
    }

    public bool ThirdIsRegex {
        get => (bool) GetValue(ThirdIsRegexProperty);
        set => SetValue(ThirdIsRegexProperty, value);
    }

    public bool FourthIsRegex {
        get => (bool) GetValue(FourthIsRegexProperty);
        set => SetValue(FourthIsRegexProperty, value);
    }

    public bool FifthIsRegex {
        get => (bool) GetValue(FifthIsRegexProperty);
        set => SetValue(FifthIsRegexProperty, value);
    }

    /// <summary>
    /// A single static format model shared by every instance of this grid. Each import wraps it in
    /// a new CSVImportFormatVM, so every dialog opened from any grid gets the same model instance.
    /// </summary>
    private static readonly CSVImportFormatDM _format = new();
    
    /// <summary>
    /// Resets the list to a single blank row rather than leaving it empty. This keeps the
    /// trailing-row rule and leaves the text handler a last row to read.
    /// </summary>
    private void OnClearListButtonClick(object sender, RoutedEventArgs e) {
        ItemsSource.Clear();
        ItemsSource.Add(new RegexValueQuintuple());
    }
    
    /// <summary>
    /// Imports rows from a CSV file through ImportTableDialog. It then replaces or appends to the
    /// list according to the chosen overwrite mode and restores the trailing blank row.
    /// </summary>
    private void OnCsvImportClick(object sender, RoutedEventArgs e) {
        try {
            // Five columns match the five fields of a RegexValueQuintuple.
            var dialog = new ImportTableDialog {
                FileFormat = new CSVImportFormatVM(_format),
                NumColumns = 5
            };
            // Blocks until the dialog closes. The outcome is read from the dialog's properties
            // rather than from the ShowDialog return value.
            dialog.ShowDialog();
            // Goes on only when the dialog was not canceled and a file was chosen; otherwise the
            // list is left unchanged.
            if (dialog is {Canceled: false, HasFile: true}) {
                // dialog.Columns passes the column choice made in the dialog to the parser. The
                // parse is called before the list is cleared or trimmed.
                var result = dialog.FileFormat.ParseRegexValueQuintuples(new FileInfo(dialog.ImportFileName), dialog.Columns);
                switch (dialog.OverwriteMode) {
                    // Clean mode drops all existing rows, so the list holds only the imported
                    // ones.
                    case ImportDialogOverwriteMode.Clean:
                        ItemsSource.Clear();
                        break;
                    case ImportDialogOverwriteMode.Append:
                        // Append mode first removes a trailing row whose values are all empty, so
                        // imported rows follow the last filled row without a blank gap. Example:
                        // rows A, blank plus imported B, C give A, B, C, and then a new blank row
                        // is added below.
                        if (ItemsSource.Count > 0 && ItemsSource[^1].All(val => string.IsNullOrEmpty(val.Value)))
                            ItemsSource.RemoveAt(ItemsSource.Count - 1);
                        break;
                    default:
                        // Any other mode value throws. This exception is not caught by the
                        // InvalidDataException handler below, so it leaves the method.
                        throw new ArgumentOutOfRangeException();
                }

                // Rows are added one at a time, so each add raises its own collection change
                // notification. If Clean mode meets an empty result, the list stays empty, because
                // the check below needs at least one row.
                foreach (var item in result) ItemsSource.Add(item);
                // We need an empty item in the end
                if (ItemsSource.Count > 0 && ItemsSource[^1].Any(val => !string.IsNullOrEmpty(val.Value)))
                    ItemsSource.Add(new RegexValueQuintuple());
            }
        } catch (InvalidDataException ex) {
            // An invalid CSV file is logged under the CSVImport logger and not rethrown, so the
            // click handler ends normally.
            var logger = LogManager.GetLogger("CSVImport");
            logger.Error(ex, @"Invalid CSV File! {msg}", ex.Message);
        }
    }
}
