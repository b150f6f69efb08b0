/*
 * Hosts an editable grid of RegexValueQuadruple rows and works to keep a single blank row at the
 * end of ItemsSource, so there is a row to type a new entry into. The ItemsSource change callback,
 * the text-changed and lost-focus handlers, the clear button and the CSV import each append or
 * trim rows after touching the list, to restore that trailing blank row. The First-to-Fourth
 * Tooltip, Watermark, ColumnHeader and IsRegex properties carry per-column settings for the XAML
 * to bind. CSV import opens ImportTableDialog and parses the chosen file through the dialog's
 * format and column specifications. It then merges the rows according to the chosen overwrite
 * mode.
 */
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;
using NLog;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.UI.Controls.DataGridPresets;

public partial class QuadrupleRegexDataGrid
{
    public QuadrupleRegexDataGrid()
    {
        HeadersVisibility = DataGridHeadersVisibility.None;
        InitializeComponent();
    }

    /// <summary>
    /// Only an ObservableCollection&lt;RegexValueQuadruple&gt; is accepted; the change callback
    /// prepares each newly assigned collection for editing.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register(
           "ItemsSource",
            typeof(ObservableCollection<RegexValueQuadruple>),
            typeof(QuadrupleRegexDataGrid), new PropertyMetadata(null, OnItemsSourceChangedStatic));

    private static void OnItemsSourceChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is QuadrupleRegexDataGrid uc )
        {
            uc.OnItemsSourceChanged(e);
        }
    }

    /// <summary>
    /// Runs when a different collection is assigned, not when its items change. An empty collection
    /// gets one blank row, and a collection whose last row holds any non-empty value gets a blank
    /// row appended; a null value is ignored. Example: rows [A] become [A, blank], while [A, blank]
    /// is left as it is.
    /// </summary>
    private void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is ObservableCollection<RegexValueQuadruple> collection)
        {
            if (collection.Count == 0) collection.Add(new RegexValueQuadruple());
            if (collection[^1].Any(item => !item.IsEmpty()))
            {
                collection.Add(new RegexValueQuadruple());
            }
        }
    }

    public static readonly DependencyProperty HeadersVisibilityProperty =
        DependencyProperty.Register(
            "HeadersVisibility",
            typeof(DataGridHeadersVisibility),
            typeof(QuadrupleRegexDataGrid), new PropertyMetadata(DataGridHeadersVisibility.None));

    public DataGridHeadersVisibility HeadersVisibility
    {
        get => (DataGridHeadersVisibility)GetValue(HeadersVisibilityProperty);
        set => SetValue(HeadersVisibilityProperty, value);
    }

    public ObservableCollection<RegexValueQuadruple> ItemsSource
    {
        get => (ObservableCollection<RegexValueQuadruple>)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    /// <summary>
    /// Normalises the tail when a cell loses focus. With no rows, one blank row is added; if the
    /// last row has content, a blank row is appended. Otherwise trailing blank rows are removed
    /// while the row before the last is also blank, never going below one row. Example: [A, blank,
    /// blank, blank] loses two rows and ends as [A, blank].
    /// </summary>
    private void DataGridRegexTextBoxColumn_OnLostFocus(object sender, RoutedEventArgs e)
    {
        if (ItemsSource.Count == 0) ItemsSource.Add(new RegexValueQuadruple());
        else if (ItemsSource[^1].Any(v => !v.IsEmpty())) ItemsSource.Add(new RegexValueQuadruple());
        else while (ItemsSource.Count > 1 
                    && ItemsSource[^2].All(v => v.IsEmpty()) && ItemsSource[^1].All(v => v.IsEmpty()))
                ItemsSource.RemoveAt(ItemsSource.Count - 1);
    }

    /// <summary>
    /// Appends a blank row as soon as the last row holds any non-empty value, so typing into the
    /// trailing row opens a new one. Blank rows left at the end after text is deleted are trimmed
    /// by the lost-focus handler.
    /// </summary>
    private void DataGridRegexTextBoxColumn_OnTextChanged(object sender, TextChangedEventArgs e)
    {
        if (ItemsSource[^1].Any(v => !v.IsEmpty()))
        {
            ItemsSource.Add(new RegexValueQuadruple());
        }
    }

    #region INTERNAL_PROPERTIES_FOR_XAML_FILE
    
    /// <summary>
    /// Per-column tooltip titles: each of the four values in a quadruple has its own First to
    /// Fourth property, all defaulting to null.
    /// </summary>
    public static readonly DependencyProperty TooltipTitleFirstProperty =
        DependencyProperty.Register("TooltipTitleFirst", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string TooltipTitleFirst { get => (string)GetValue(TooltipTitleFirstProperty); set => SetValue(TooltipTitleFirstProperty, value); }
    public static readonly DependencyProperty TooltipTitleSecondProperty =
        DependencyProperty.Register("TooltipTitleSecond", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string TooltipTitleSecond { get => (string)GetValue(TooltipTitleSecondProperty); set => SetValue(TooltipTitleSecondProperty, value); }
    public static readonly DependencyProperty TooltipTitleThirdProperty =
        DependencyProperty.Register("TooltipTitleThird", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string TooltipTitleThird { get => (string)GetValue(TooltipTitleThirdProperty); set => SetValue(TooltipTitleThirdProperty, value); }
    public static readonly DependencyProperty TooltipTitleFourthProperty =
        DependencyProperty.Register("TooltipTitleFourth", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string TooltipTitleFourth { get => (string)GetValue(TooltipTitleFourthProperty); set => SetValue(TooltipTitleFourthProperty, value); }
    public static readonly DependencyProperty TooltipDescriptionFirstProperty =
        DependencyProperty.Register("TooltipDescriptionFirst", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string TooltipDescriptionFirst { get => (string)GetValue(TooltipDescriptionFirstProperty); set => SetValue(TooltipDescriptionFirstProperty, value); }
    public static readonly DependencyProperty TooltipDescriptionSecondProperty =
        DependencyProperty.Register("TooltipDescriptionSecond", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string TooltipDescriptionSecond { get => (string)GetValue(TooltipDescriptionSecondProperty); set => SetValue(TooltipDescriptionSecondProperty, value); }
    public static readonly DependencyProperty TooltipDescriptionThirdProperty =
        DependencyProperty.Register("TooltipDescriptionThird", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string TooltipDescriptionThird { get => (string)GetValue(TooltipDescriptionThirdProperty); set => SetValue(TooltipDescriptionThirdProperty, value); }
    public static readonly DependencyProperty TooltipDescriptionFourthProperty =
        DependencyProperty.Register("TooltipDescriptionFourth", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string TooltipDescriptionFourth { get => (string)GetValue(TooltipDescriptionFourthProperty); set => SetValue(TooltipDescriptionFourthProperty, value); }
    
    /// <summary>
    /// Tooltip icons are arbitrary UIElements supplied per column; a UIElement can have only one
    /// logical parent, so each column needs its own instance.
    /// </summary>
    public static readonly DependencyProperty TooltipIconFirstProperty =
        DependencyProperty.Register("TooltipIconFirst", typeof(UIElement), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public UIElement TooltipIconFirst { get => (UIElement)GetValue(TooltipIconFirstProperty); set => SetValue(TooltipIconFirstProperty, value); }
    public static readonly DependencyProperty TooltipIconSecondProperty =
        DependencyProperty.Register("TooltipIconSecond", typeof(UIElement), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public UIElement TooltipIconSecond { get => (UIElement)GetValue(TooltipIconSecondProperty); set => SetValue(TooltipIconSecondProperty, value); }
    public static readonly DependencyProperty TooltipIconThirdProperty =
        DependencyProperty.Register("TooltipIconThird", typeof(UIElement), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public UIElement TooltipIconThird { get => (UIElement)GetValue(TooltipIconThirdProperty); set => SetValue(TooltipIconThirdProperty, value); }
    public static readonly DependencyProperty TooltipIconFourthProperty =
        DependencyProperty.Register("TooltipIconFourth", typeof(UIElement), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public UIElement TooltipIconFourth { get => (UIElement)GetValue(TooltipIconFourthProperty); set => SetValue(TooltipIconFourthProperty, value); }
    
    /// <summary>
    /// Per-column watermark texts, null by default.
    /// </summary>
    public static readonly DependencyProperty WatermarkTextFirstProperty =
        DependencyProperty.Register("WatermarkTextFirst", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string WatermarkTextFirst { get => (string)GetValue(WatermarkTextFirstProperty); set => SetValue(WatermarkTextFirstProperty, value); }
    public static readonly DependencyProperty WatermarkTextSecondProperty =
        DependencyProperty.Register("WatermarkTextSecond", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null)); 
    public string WatermarkTextSecond { get => (string)GetValue(WatermarkTextSecondProperty); set => SetValue(WatermarkTextSecondProperty, value); }
    public static readonly DependencyProperty WatermarkTextThirdProperty =
        DependencyProperty.Register("WatermarkTextThird", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string WatermarkTextThird { get => (string)GetValue(WatermarkTextThirdProperty); set => SetValue(WatermarkTextThirdProperty, value); }
    public static readonly DependencyProperty WatermarkTextFourthProperty =
        DependencyProperty.Register("WatermarkTextFourth", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string WatermarkTextFourth { get => (string)GetValue(WatermarkTextFourthProperty); set => SetValue(WatermarkTextFourthProperty, value); }
    
    /// <summary>
    /// Per-column header texts, null by default; the grid starts with its headers hidden through
    /// HeadersVisibility.
    /// </summary>
    public static readonly DependencyProperty ColumnHeaderFirstProperty =
        DependencyProperty.Register("ColumnHeaderFirst", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string ColumnHeaderFirst { get => (string)GetValue(ColumnHeaderFirstProperty); set => SetValue(ColumnHeaderFirstProperty, value); }
    public static readonly DependencyProperty ColumnHeaderSecondProperty =
        DependencyProperty.Register("ColumnHeaderSecond", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string ColumnHeaderSecond { get => (string)GetValue(ColumnHeaderSecondProperty); set => SetValue(ColumnHeaderSecondProperty, value); }
    public static readonly DependencyProperty ColumnHeaderThirdProperty =
        DependencyProperty.Register("ColumnHeaderThird", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string ColumnHeaderThird { get => (string)GetValue(ColumnHeaderThirdProperty); set => SetValue(ColumnHeaderThirdProperty, value); }
    public static readonly DependencyProperty ColumnHeaderFourthProperty =
        DependencyProperty.Register("ColumnHeaderFourth", typeof(string), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(null));
    public string ColumnHeaderFourth { get => (string)GetValue(ColumnHeaderFourthProperty); set => SetValue(ColumnHeaderFourthProperty, value); }

    /// <summary>
    /// Each IsRegex flag defaults to true; a column is marked as non-regex only by setting its flag
    /// to false.
    /// </summary>
    public static readonly DependencyProperty FirstIsRegexProperty =
        DependencyProperty.Register("FirstIsRegex", typeof(bool), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(true));
    public bool FirstIsRegex { get => (bool)GetValue(FirstIsRegexProperty); set => SetValue(FirstIsRegexProperty, value); }
    public static readonly DependencyProperty SecondIsRegexProperty =
        DependencyProperty.Register("SecondIsRegex", typeof(bool), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(true));
    public bool SecondIsRegex { get => (bool)GetValue(SecondIsRegexProperty); set => SetValue(SecondIsRegexProperty, value); }
    
    public static readonly DependencyProperty ThirdIsRegexProperty =
        DependencyProperty.Register("ThirdIsRegex", typeof(bool), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(true));
    public bool ThirdIsRegex { get => (bool)GetValue(ThirdIsRegexProperty); set => SetValue(ThirdIsRegexProperty, value); }

    public static readonly DependencyProperty FourthIsRegexProperty =
        DependencyProperty.Register("FourthIsRegex", typeof(bool), typeof(QuadrupleRegexDataGrid), 
            new PropertyMetadata(true));
    public bool FourthIsRegex { get => (bool)GetValue(FourthIsRegexProperty); set => SetValue(FourthIsRegexProperty, value); }

    /// <summary>
    /// Clearing leaves exactly one blank row, the same state the ItemsSource callback produces for
    /// an empty collection.
    /// </summary>
    private void OnClearListButtonClick(object sender, RoutedEventArgs e)
    {
        ItemsSource.Clear();
        ItemsSource.Add(new RegexValueQuadruple());
    }

    /// <summary>
    /// A single static format instance is shared by every grid; each import wraps it in a fresh
    /// CSVImportFormatVM.
    /// </summary>
    private static readonly CSVImportFormatDM _format = new ();

    /// <summary>
    /// Shows the import dialog modally with five column specifications and parses the file only
    /// when the dialog was confirmed with a non-blank file name. It then merges the parsed rows. An
    /// InvalidDataException is logged to the CSVImport logger and not rethrown; other exception
    /// types reach the caller.
    /// </summary>
    private void OnCsvImportClick(object sender, RoutedEventArgs e)
    {
        try
        {
            var dialog = new ImportTableDialog
            {
                FileFormat = new CSVImportFormatVM(_format),
                NumColumns = 5
            };
            dialog.ShowDialog();

            // Returns unless Canceled is false and HasFile is true; closing through the window
            // frame also returns here, since Canceled starts as true.
            if (dialog is not {Canceled: false, HasFile: true}) return;
            var values = dialog.FileFormat.ParseRegexValueQuadruples(new (dialog.ImportFileName), dialog.Columns);
            switch (dialog.OverwriteMode)
            {
                // Clean discards every existing row, including the trailing blank one.
                case ImportDialogOverwriteMode.Clean:
                    ItemsSource.Clear();
                    break;
                // Append drops only a trailing row whose values are all null or empty, so imported
                // rows follow the existing content without a gap. Example: [A, blank] plus
                // imported [B, C] becomes [A, B, C] before the blank row is restored below.
                case ImportDialogOverwriteMode.Append:
                    if (ItemsSource.Count > 0)
                    {
                        if (ItemsSource[^1].All(val => string.IsNullOrEmpty(val.Value))) 
                            ItemsSource.RemoveAt(ItemsSource.Count - 1);
                    }
                    break;
                // Only the two modes above are handled; any other value throws here, and the catch
                // below does not handle this exception type.
                default:
                    throw new ArgumentOutOfRangeException();
            }
            foreach (var regexValue in values)
            {
                ItemsSource.Add(regexValue);
            }
            // Restores the trailing blank row if the last row now has content; in the Append
            // example, [A, B, C] becomes [A, B, C, blank].
            if (ItemsSource.Count > 0)
            {
                if (ItemsSource[^1].Any(val => !string.IsNullOrEmpty(val.Value))) 
                    ItemsSource.Add(new RegexValueQuadruple());
            }
        }
        catch (InvalidDataException exc)
        {
            LogManager.GetLogger("CSVImport").Error(exc, "Invalid CSV File! {msg}", exc.Message);
        }
    }
    
    #endregion
}
