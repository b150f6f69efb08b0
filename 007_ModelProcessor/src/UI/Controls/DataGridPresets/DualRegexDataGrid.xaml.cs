/*
 * Hosts an editable two-column grid of RegexValueTuple rows bound through ItemsSource, and keeps a
 * blank row at the end of that collection as the place where new entries are typed. The
 * property-changed callback, the lost-focus and text-changed handlers, the clear button and the
 * CSV import all edit the same bound collection, and each leaves a blank last row when it
 * finishes. The other dependency properties only store titles, tooltips, icons, watermarks and the
 * SecondIsRegex flag; the code in this file does not read them.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using NLog;

namespace ModelProcessor.UI.Controls.DataGridPresets;

public partial class DualRegexDataGrid : UserControl
{
    public DualRegexDataGrid()
    {
        InitializeComponent();
    }

    /// <summary>
    /// WPF calls this static callback with the owning object. It forwards the change to the
    /// instance method only when that object is a DualRegexDataGrid.
    /// </summary>
    private static void OnItemsSourceChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is DualRegexDataGrid source)
        {
            source.OnItemsSourceChanged(e);
        }
    }

    /// <summary>
    /// Runs when a new collection is assigned, not when its items change. An empty collection gets
    /// one blank row, and a collection whose last row has text in either part gets an extra blank
    /// row, so [] becomes [blank] and [A] becomes [A, blank]; a null value is ignored.
    /// </summary>
    private void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is ObservableCollection<RegexValueTuple> coll)
        {
            if (coll.Count == 0)
            {
                coll.Add(new RegexValueTuple());
            }

            // After the empty case above, the ^1 index is always valid. This test reads
            // ValueNoChange, whereas the editing handlers below test Value.
            if (coll[^1].First.ValueNoChange.Length != 0 || coll[^1].Second.ValueNoChange.Length != 0)
            {
                coll.Add(new RegexValueTuple());
            }
        }
    }

    public ObservableCollection<RegexValueTuple> ItemsSource
    {
        get => (ObservableCollection<RegexValueTuple>)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    /// <summary>
    /// The default is null, and the change callback is attached here so that binding a collection
    /// seeds the trailing blank row.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register(nameof(ItemsSource), typeof(ObservableCollection<RegexValueTuple>),
                                    typeof(DualRegexDataGrid), new PropertyMetadata(null, OnItemsSourceChangedStatic));

    #region Fix: https://stackoverflow.com/questions/4614852/hooking-onto-events-in-user-controls

    public string TooltipTitleFirst
    {
        get => (string)GetValue(TooltipTitleFirstProperty);
        set => SetValue(TooltipTitleFirstProperty, value);
    }

    public static readonly DependencyProperty TooltipTitleFirstProperty =
        DependencyProperty.Register(nameof(TooltipTitleFirst), typeof(string), typeof(DualRegexDataGrid), new PropertyMetadata(null));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(nameof(Title), typeof(string), typeof(DualRegexDataGrid), new PropertyMetadata(null));

    public string TooltipTitleSecond
    {
        get => (string)GetValue(TooltipTitleSecondProperty);
        set => SetValue(TooltipTitleSecondProperty, value);
    }

    public static readonly DependencyProperty TooltipTitleSecondProperty =
        DependencyProperty.Register(nameof(TooltipTitleSecond), typeof(string), typeof(DualRegexDataGrid), new PropertyMetadata(null));

    public string TooltipDescriptionFirst
    {
        get => (string)GetValue(TooltipDescriptionFirstProperty);
        set => SetValue(TooltipDescriptionFirstProperty, value);
    }

    public static readonly DependencyProperty TooltipDescriptionFirstProperty =
        DependencyProperty.Register(nameof(TooltipDescriptionFirst), typeof(string), typeof(DualRegexDataGrid), new PropertyMetadata(null));

    public string TooltipDescriptionSecond
    {
        get => (string)GetValue(TooltipDescriptionSecondProperty);
        set => SetValue(TooltipDescriptionSecondProperty, value);
    }

    public static readonly DependencyProperty TooltipDescriptionSecondProperty =
        DependencyProperty.Register(nameof(TooltipDescriptionSecond), typeof(string), typeof(DualRegexDataGrid), new PropertyMetadata(null));

    public UIElement TooltipIconFirst
    {
        get => (UIElement)GetValue(TooltipIconFirstProperty);
        set => SetValue(TooltipIconFirstProperty, value);
    }

    public static readonly DependencyProperty TooltipIconFirstProperty =
        DependencyProperty.Register(nameof(TooltipIconFirst), typeof(UIElement), typeof(DualRegexDataGrid), new PropertyMetadata(null));

    public UIElement TooltipIconSecond
    {
        get => (UIElement)GetValue(TooltipIconSecondProperty);
        set => SetValue(TooltipIconSecondProperty, value);
    }

    public static readonly DependencyProperty TooltipIconSecondProperty =
        DependencyProperty.Register(nameof(TooltipIconSecond), typeof(UIElement), typeof(DualRegexDataGrid), new PropertyMetadata(null));

    public string WatermarkTextFirst
    {
        get => (string)GetValue(WatermarkTextFirstProperty);
        set => SetValue(WatermarkTextFirstProperty, value);
    }

    public static readonly DependencyProperty WatermarkTextFirstProperty =
        DependencyProperty.Register(nameof(WatermarkTextFirst), typeof(string), typeof(DualRegexDataGrid), new PropertyMetadata(null));


    public string WatermarkTextSecond
    {
        get => (string)GetValue(WatermarkTextSecondProperty);
        set => SetValue(WatermarkTextSecondProperty, value);
    }

    public static readonly DependencyProperty WatermarkTextSecondProperty =
        DependencyProperty.Register(nameof(WatermarkTextSecond), typeof(string), typeof(DualRegexDataGrid), new PropertyMetadata(null));

    public bool SecondIsRegex
    {
        get => (bool)GetValue(SecondIsRegexProperty);
        set => SetValue(SecondIsRegexProperty, value);
    }

    /// <summary>
    /// Defaults to true, unlike the other properties here, which default to null.
    /// </summary>
    public static readonly DependencyProperty SecondIsRegexProperty =
        DependencyProperty.Register(nameof(SecondIsRegex), typeof(bool), typeof(DualRegexDataGrid), new PropertyMetadata(true));

    #endregion // https://stackoverflow.com/questions/4614852/hooking-onto-events-in-user-controls

    /// <summary>
    /// After a cell loses focus, this restores a single trailing blank row. If the last row has
    /// text, a blank row is appended. Otherwise rows are removed from the end while the last two
    /// are both blank, so [A, blank, blank, blank] becomes [A, blank].
    /// </summary>
    private void DataGridRegexTextBoxColumn_OnLostFocus(object sender, RoutedEventArgs e)
    {
        if (ItemsSource.Count == 0)
        {
            ItemsSource.Add(new RegexValueTuple());
            return;
        }

        if (!string.IsNullOrEmpty(ItemsSource[^1].First.Value)
         || !string.IsNullOrEmpty(ItemsSource[^1].Second.Value))
        {
            ItemsSource.Add(new RegexValueTuple());
            return;
        }

        // Count > 1 guards the ^2 index and keeps at least one row, so [blank, blank] shrinks to
        // [blank] rather than to nothing.
        while (ItemsSource.Count > 1 &&
               string.IsNullOrEmpty(ItemsSource[^2].First.Value)
            && string.IsNullOrEmpty(ItemsSource[^2].Second.Value)
            && string.IsNullOrEmpty(ItemsSource[^1].First.Value)
            && string.IsNullOrEmpty(ItemsSource[^1].Second.Value))
        {
            ItemsSource.RemoveAt(ItemsSource.Count - 1);
        }
    }

    /// <summary>
    /// Runs on each text change. Once the last row has text in either part, a fresh blank row is
    /// appended so there is always a place for the next entry. It indexes the last row directly,
    /// relying on the list being non-empty.
    /// </summary>
    private void DataGridRegexTextBoxColumn_OnTextChanged(object sender, TextChangedEventArgs e)
    {
        if (string.IsNullOrEmpty(ItemsSource[^1].First.Value)
         && string.IsNullOrEmpty(ItemsSource[^1].Second.Value))
        {
            return;
        }

        ItemsSource.Add(new RegexValueTuple());
    }

    /// <summary>
    /// Clearing leaves one blank row instead of an empty list, which is the same state the change
    /// callback sets up for an empty collection.
    /// </summary>
    private void OnClearListButtonClick(object sender, RoutedEventArgs e)
    {
        ItemsSource.Clear();
        ItemsSource.Add(new RegexValueTuple());
    }

    /// <summary>
    /// A single static format model is shared by every instance of this control and by every
    /// import; each dialog wraps it in a new CSVImportFormatVM.
    /// </summary>
    private static readonly CSVImportFormatDM _format = new();
    private void OnCsvImportClick(object sender, RoutedEventArgs e)
    {
        try
        {
            var wnd = new ImportTableDialog
                      {
                          FileFormat = new CSVImportFormatVM(_format), NumColumns = 2
                      };
            wnd.ShowDialog();
            // Parsing happens only when the dialog was not canceled and a file was chosen;
            // otherwise the grid is left as it was.
            if (wnd is {Canceled: false, HasFile: true})
            {
                var result = wnd.FileFormat
                                .ParseRegexValueTuples(new FileInfo(wnd.ImportFileName), wnd.Columns);
                // Clean discards all existing rows. Append removes only a trailing blank row, so
                // the imported rows follow the last real entry. Any other mode throws
                // ArgumentOutOfRangeException, which the catch below does not handle.
                switch (wnd.OverwriteMode)
                {
                    case ImportDialogOverwriteMode.Clean:
                        ItemsSource.Clear();
                        break;
                    case ImportDialogOverwriteMode.Append:
                    {
                        if (ItemsSource.Count > 0)
                        {
                            if (string.IsNullOrEmpty(ItemsSource[^1].First.Value)
                             && string.IsNullOrEmpty(ItemsSource[^1].Second.Value))
                            {
                                ItemsSource.RemoveAt(ItemsSource.Count - 1);
                            }
                        }

                        break;
                    }
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                foreach (var cur in result)
                {
                    ItemsSource.Add(cur);
                }

                // Puts the blank row back unless the list already ends in one. For example, Append
                // on [A, blank] with parsed rows B and C gives [A, B, C] and then [A, B, C,
                // blank].
                if (ItemsSource.Count <= 0 || !string.IsNullOrEmpty(ItemsSource[^1].First.Value)
                 || !string.IsNullOrEmpty(ItemsSource[^1].Second.Value))
                {
                    ItemsSource.Add(new RegexValueTuple());
                }
            }
        }
        catch (InvalidDataException exc)
        {
            // Only InvalidDataException is caught here. It is logged to the CSVImport logger with
            // its message and is not rethrown.
            LogManager.GetLogger("CSVImport").Error(exc, "Invalid CSV File! {msg}", exc.Message);
        }
    }
}
