/*
 * View model for the TIFF export settings. Each property reads straight from the data model and
 * writes through SetDmProperty, passing it a setter lambda, the current value and the new value.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportTIFFTask;

[SettingsView( typeof( ExportTIFFTaskView ) )]
public sealed class ExportTIFFTaskVM
    : AbsExportTaskVM
{
    /// <summary>
    /// Typed as the TIFF model so its own fields are reachable; the base receives the same
    /// instance.
    /// </summary>
    private ExportTIFFTaskDM _dataModel;

    public ExportTIFFTaskVM(ExportTIFFTaskDM dm) : base(dm)
    {
        _dataModel = dm;
    }

    public TIFFSheetOptions SheetOptions
    {
        get => _dataModel.SheetOptions;
        set => SetDmProperty( val => _dataModel.SheetOptions = val, SheetOptions, value );
    }

    public bool VariableSize
    {
        get => _dataModel.VariableSize;
        set => SetDmProperty( val => _dataModel.VariableSize = val, VariableSize, value );
    }
}
