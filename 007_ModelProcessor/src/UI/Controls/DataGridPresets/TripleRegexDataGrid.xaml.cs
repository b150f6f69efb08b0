/*
 * Shows a grid of three-part rows and keeps one blank row at the end of the bound collection, so
 * the user always has a row to type a new entry into. Several points restore that blank row:
 * assigning a new collection, an edit box losing focus or changing text, clearing the list, and
 * importing rows from a CSV file through an import dialog. Each row is a RegexValueTriple whose
 * parts are enumerated. A row counts as filled when any of its parts is not empty. The other
 * dependency properties hold per-column titles, descriptions, icons, watermarks, headers and regex
 * flags that markup can set or bind.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessorControls.Controls;
using ModelProcessorControls.DataClasses;
using NLog;

namespace ModelProcessor.UI.Controls.DataGridPresets;

public partial class TripleRegexDataGrid : UserControl
{
    /// <summary>
    /// The change callback runs each time a new collection is assigned. It edits that collection
    /// object itself, so the caller's instance gains the extra rows.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<RegexValueTriple>), typeof(TripleRegexDataGrid), new PropertyMetadata(null, OnItemsSourceChangedStatic));
    public static readonly DependencyProperty HeadersVisibilityProperty = DependencyProperty.Register("HeadersVisibility", typeof(DataGridHeadersVisibility), typeof(TripleRegexDataGrid), new PropertyMetadata(DataGridHeadersVisibility.None));
    public static readonly DependencyProperty TooltipTitleFirstProperty = DependencyProperty.Register("TooltipTitleFirst", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty TooltipTitleSecondProperty = DependencyProperty.Register("TooltipTitleSecond", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty TooltipTitleThirdProperty = DependencyProperty.Register("TooltipTitleThird", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty TooltipDescriptionFirstProperty = DependencyProperty.Register("TooltipDescriptionFirst", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty TooltipDescriptionSecondProperty = DependencyProperty.Register("TooltipDescriptionSecond", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty TooltipDescriptionThirdProperty = DependencyProperty.Register("TooltipDescriptionThird", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty TooltipIconFirstProperty = DependencyProperty.Register("TooltipIconFirst", typeof(UIElement), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty TooltipIconSecondProperty = DependencyProperty.Register("TooltipIconSecond", typeof(UIElement), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty TooltipIconThirdProperty = DependencyProperty.Register("TooltipIconThird", typeof(UIElement), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty WatermarkTextFirstProperty = DependencyProperty.Register("WatermarkTextFirst", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty WatermarkTextSecondProperty = DependencyProperty.Register("WatermarkTextSecond", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty WatermarkTextThirdProperty = DependencyProperty.Register("WatermarkTextThird", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty ColumnHeaderFirstProperty = DependencyProperty.Register("ColumnHeaderFirst", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty ColumnHeaderSecondProperty = DependencyProperty.Register("ColumnHeaderSecond", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    public static readonly DependencyProperty ColumnHeaderThirdProperty = DependencyProperty.Register("ColumnHeaderThird", typeof(string), typeof(TripleRegexDataGrid), new PropertyMetadata(null));
    /// <summary>
    /// The three IsRegex flags are true unless markup sets them to false.
    /// </summary>
    public static readonly DependencyProperty FirstIsRegexProperty = DependencyProperty.Register("FirstIsRegex", typeof(bool), typeof(TripleRegexDataGrid), new PropertyMetadata(true));
    public static readonly DependencyProperty SecondIsRegexProperty = DependencyProperty.Register("SecondIsRegex", typeof(bool), typeof(TripleRegexDataGrid), new PropertyMetadata(true));
    public static readonly DependencyProperty ThirdIsRegexProperty = DependencyProperty.Register("ThirdIsRegex", typeof(bool), typeof(TripleRegexDataGrid), new PropertyMetadata(true));
    /// <summary>
    /// This field is static, so every instance of the control shares one CSVImportFormatDM. Each
    /// import wraps this same object in a fresh CSVImportFormatVM.
    /// </summary>
    private static readonly CSVImportFormatDM _format = new();
    public TripleRegexDataGrid()
    {
        // This is set as a local value before InitializeComponent. Attributes written where the
        // control is used are applied after the constructor runs, so they replace it.
        HeadersVisibility = DataGridHeadersVisibility.None;
        InitializeComponent();
    }

    /// <summary>
    /// Dependency property callbacks must be static. This one forwards the change to the instance
    /// whose ItemsSource changed and ignores any other sender.
    /// </summary>
    private static void OnItemsSourceChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is TripleRegexDataGrid regexDataGrid)
        {
            regexDataGrid.OnItemsSourceChanged(e);
        }
    }
    /// <summary>
    /// Adds one row if the collection is empty. Then, if the last row has any non-empty part, it
    /// appends a blank row: [A] becomes [A, blank], while [A, blank] stays unchanged. It never
    /// removes surplus blank rows; the lost-focus handler does that. A null value fails the pattern
    /// match and is left alone.
    /// </summary>
    private void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is ObservableCollection<RegexValueTriple> newList)
        {
            if (newList.Count == 0)
            {
                newList.Add(new RegexValueTriple());
            }
            if (newList[newList.Count - 1].Any(item => !item.IsEmpty()))
            {
                newList.Add(new RegexValueTriple());
            }
        }
    }

    public DataGridHeadersVisibility HeadersVisibility
    {
        get => (DataGridHeadersVisibility)GetValue(HeadersVisibilityProperty);
        set => SetValue(HeadersVisibilityProperty, value);
    }
    public ObservableCollection<RegexValueTriple> ItemsSource
    {
        get => (ObservableCollection<RegexValueTriple>)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    /// <summary>
    /// Runs when a cell editor loses focus and settles the end of the list. It adds a blank row
    /// when the list is empty or the last row has content, and otherwise trims extra blank rows.
    /// </summary>
    private void DataGridRegexTextBoxColumn_OnLostFocus(object sender, RoutedEventArgs e)
    {
        if (ItemsSource.Count == 0)
        {
            ItemsSource.Add(new RegexValueTriple());
        }
        else if (ItemsSource[ItemsSource.Count - 1].Any(v => !v.IsEmpty()))
        {
            ItemsSource.Add(new RegexValueTriple());
        }
        else
        {
            // Removes the last row while both it and the row before it are blank, leaving exactly
            // one blank row at the end. For example, [A, blank, blank, blank] loses two rows and
            // becomes [A, blank]. An all-blank list such as [blank, blank] stops at Count 1 and
            // keeps [blank].
            while (ItemsSource.Count > 1 &&
                   ItemsSource[ItemsSource.Count - 2].All(v => v.IsEmpty()) &&
                   ItemsSource[ItemsSource.Count - 1].All(v => v.IsEmpty()))
            {
                ItemsSource.RemoveAt(ItemsSource.Count - 1);
            }
        }
    }
    /// <summary>
    /// Appends the next blank row as soon as any part of the current last row has content, so
    /// typing into the entry row immediately offers another one. This handler only grows the list;
    /// shrinking happens on lost focus.
    /// </summary>
    private void DataGridRegexTextBoxColumn_OnTextChanged(object sender, TextChangedEventArgs e)
    {
        if (ItemsSource[ItemsSource.Count - 1].Any(v => !v.IsEmpty()))
        {
            ItemsSource.Add(new RegexValueTriple());
        }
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
    
    public bool FirstIsRegex
    {
        get => (bool)GetValue(FirstIsRegexProperty);
        set => SetValue(FirstIsRegexProperty, value);
    }
    public bool SecondIsRegex
    {
        get => (bool)GetValue(SecondIsRegexProperty);
        set => SetValue(SecondIsRegexProperty, value);
    }
    public bool ThirdIsRegex
    {
        get => (bool)GetValue(ThirdIsRegexProperty);
        set => SetValue(ThirdIsRegexProperty, value);
    }

    /// <summary>
    /// Re-adding one row after Clear keeps the grid from being left with no row to type into.
    /// </summary>
    private void OnClearListButtonClick(object sender, RoutedEventArgs e)
    {
        ItemsSource.Clear();
        ItemsSource.Add(new RegexValueTriple());
    }
    /// <summary>
    /// Shows the import dialog modally. Parsing and merging happen only when the dialog was not
    /// canceled and a file was chosen.
    /// </summary>
    private void OnCsvImportClick(object sender, RoutedEventArgs e)
    {
        try
        {
            var dialog = new ImportTableDialog()
            {
                FileFormat = new CSVImportFormatVM(_format),
                NumColumns = 5,
            };
            dialog.ShowDialog();

            if (dialog is { Canceled: false, HasFile: true })
            {
                // The rows are parsed from the file named in the dialog, using the dialog's column
                // selection and the format view model built around the shared _format.
                var newItems = dialog.FileFormat.ParseRegexValueTriples(new FileInfo(dialog.ImportFileName), dialog.Columns);
                switch (dialog.OverwriteMode)
                {
                    // Clean discards every existing row, so only the imported rows remain.
                    case ImportDialogOverwriteMode.Clean:
                        ItemsSource.Clear();
                        break;
                    // Append keeps the existing rows and drops only a trailing blank row, so
                    // imported rows do not follow an empty gap. Emptiness here is tested on each
                    // part's Value string rather than through IsEmpty().
                    case ImportDialogOverwriteMode.Append:
                        // remove empty value creator entry
                        if (ItemsSource.Count > 0 && ItemsSource[ItemsSource.Count - 1].All(val => string.IsNullOrEmpty(val.Value)))
                        {
                            ItemsSource.RemoveAt(ItemsSource.Count - 1);
                        }
                        break;
                    default:
                        // Any other overwrite mode throws. Only InvalidDataException is caught
                        // below, so this exception leaves the click handler.
                        throw new ArgumentOutOfRangeException();
                }
                foreach (var newItem in newItems)
                {
                    // Rows are added one at a time, so the ObservableCollection raises one change
                    // notification for each imported row.
                    ItemsSource.Add(newItem);
                }

                // append empty value creator entry
                if (ItemsSource.Count > 0 && ItemsSource[ItemsSource.Count - 1].Any(val => !string.IsNullOrEmpty(val.Value)))
                {
                    ItemsSource.Add(new RegexValueTriple());
                }
            }
        }
        catch (InvalidDataException ex)
        {
            // Invalid CSV data is written to the "CSVImport" logger together with its message.
            // This method shows nothing to the user.
            LogManager.GetLogger("CSVImport").Error(ex, "Invalid CSV File! {msg}", ex.Message);
        }
    }
}
