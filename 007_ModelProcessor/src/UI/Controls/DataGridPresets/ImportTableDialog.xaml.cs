/*
 * Backs a modal import window: the caller sets NumColumns and FileFormat in an object initializer,
 * shows the window, and reads Canceled, HasFile, ImportFileName, OverwriteMode and Columns after
 * it closes. NumColumns fills Columns with one ImportTableDialogColumnVM per column, numbered from
 * 1. A property-changed callback on ImportFileName drives HasFile. Each button sets Canceled
 * before closing, so the file and column settings only count when Canceled is false and HasFile is
 * true.
 */
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;
using System.Windows;
using System.Windows.Interop;
using MahApps.Metro.Controls;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;

namespace ModelProcessor.UI.Controls.DataGridPresets;

public partial class ImportTableDialog
{
    private readonly int _numColumns;

    public ImportTableDialog()
    {
        // Columns has no default in its metadata, so it must be created here. The object
        // initializer that sets NumColumns runs after the constructor and would otherwise call
        // Clear on null.
        Columns = [];
        InitializeComponent();
    }

    public required int NumColumns
    {
        get => _numColumns;
        // Rebuilds Columns from scratch: NumColumns = 3 yields three entries whose ColumnIndex
        // values are "1", "2" and "3". Zero or a negative count leaves Columns empty.
        init
        {
            _numColumns = value;

            Columns.Clear();
            for (int i = 0; i < _numColumns; i++)
            {
                Columns.Add(new ImportTableDialogColumnVM{ColumnIndex = new ($"{i + 1}")});
            }
        }
    }

    /// <summary>
    /// Defaults to true, so closing the window any way other than the OK button reports the dialog
    /// as canceled.
    /// </summary>
    public static readonly DependencyProperty CanceledProperty =
        DependencyProperty.Register(
            "Canceled", typeof(bool), typeof(ImportTableDialog), new PropertyMetadata(true));

    public bool Canceled { get => (bool)GetValue(CanceledProperty); set => SetValue(CanceledProperty, value); }

    public static readonly DependencyProperty HasFileProperty =
        DependencyProperty.Register(
            "HasFile", typeof(bool), typeof(ImportTableDialog), new PropertyMetadata(false));

    public bool HasFile { get => (bool)GetValue(HasFileProperty); set => SetValue(HasFileProperty, value); }

    public static readonly DependencyProperty ImportFileNameProperty = 
        DependencyProperty.Register("ImportFileName", typeof(string), typeof(ImportTableDialog), 
            new PropertyMetadata(null, SelectedFileChanged));

    /// <summary>
    /// PropertyMetadata needs a static callback, so this one forwards the change to the instance
    /// overload of the same name.
    /// </summary>
    private static void SelectedFileChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ImportTableDialog importTableDialog) importTableDialog.SelectedFileChanged(e);
    }

    public static readonly DependencyProperty FileFormatProperty = 
        DependencyProperty.Register(
            nameof(FileFormat), 
            typeof(IImportFormat), 
            typeof(ImportTableDialog), 
            new PropertyMetadata(null));

    public IImportFormat FileFormat
    {
        get => (IImportFormat)GetValue(FileFormatProperty); 
        set => SetValue(FileFormatProperty, value); 
    }

    public static readonly DependencyProperty OverwriteModeProperty =
        DependencyProperty.Register(
            nameof(OverwriteMode), 
            typeof(ImportDialogOverwriteMode), 
            typeof(ImportTableDialog), 
            new PropertyMetadata(ImportDialogOverwriteMode.Append));
    
    public ImportDialogOverwriteMode OverwriteMode
    {
        get => (ImportDialogOverwriteMode)GetValue(OverwriteModeProperty);
        set => SetValue(OverwriteModeProperty, value);
    }

    /// <summary>
    /// HasFile becomes false for a null, empty or whitespace-only name and true for anything else;
    /// whether the file exists is not checked here.
    /// </summary>
    private void SelectedFileChanged(DependencyPropertyChangedEventArgs e)
    {
        if (string.IsNullOrWhiteSpace(e.NewValue as string))
        {
            HasFile = false;
            return;
        }

        HasFile = true;
    }

    public static readonly DependencyProperty ColumnsProperty =
        DependencyProperty.Register(
            "Columns",
            typeof(ObservableCollection<ImportTableDialogColumnVM>),
            typeof(ImportTableDialog), new PropertyMetadata(null));
    
    public ObservableCollection<ImportTableDialogColumnVM> Columns
    {
        get => (ObservableCollection<ImportTableDialogColumnVM>)GetValue(ColumnsProperty);
        set => SetValue(ColumnsProperty, value);
    }

    public string ImportFileName
    {
        get => (string)GetValue(ImportFileNameProperty);
        set => SetValue(ImportFileNameProperty, value);
    }

    private const int GWL_STYLE = -16;
    private const int WS_MAXIMIZEBOX = 0x10000;

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

    /// <summary>
    /// Runs on SourceInitialized because the native handle must exist before its style can be
    /// changed. It clears the Win32 maximize-box bit (WS_MAXIMIZEBOX, 0x10000) in the window style
    /// read through index GWL_STYLE (-16).
    /// </summary>
    private void Window_SourceInitialized(object sender, EventArgs e)
    {
        var handle = new WindowInteropHelper((Window)sender).Handle;

        // Remove Maximize
        var lExStyle = GetWindowLong(handle, GWL_STYLE);
        SetWindowLong(handle, GWL_STYLE, lExStyle & ~WS_MAXIMIZEBOX);
    }

    private void CancelButtonClick(object sender, RoutedEventArgs e)
    {
        Canceled = true;
        Close();
    }

    private void OkButtonClick(object sender, RoutedEventArgs e)
    {
        Canceled = false;
        Close();
    }
}

/// <summary>
/// One column specification shown in the dialog. ColumnIndex starts as an empty RegexValue until
/// the NumColumns setter assigns 1-based numbers.
/// </summary>
public class ImportTableDialogColumnVM : ModelBase, IColumnSpecification
{
    private RegexValue _columnIndex = new("");
    public RegexValue ColumnIndex
    {
        get => _columnIndex;
        set => SetProperty(ref _columnIndex, value);
    }   
}
