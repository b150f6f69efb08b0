/*
 * View model for the dimension-editing task. It passes File straight through to the data model and
 * wraps the data model's format in its own CSV format view model.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using System.IO;
using ModelProcessor.Tasks.EditDimensionFromFileTask;

namespace ModelProcessor.Tasks.EditDimensionFromFileTask;

[SettingsView(typeof(EditDimensionFromFileTaskView))]
public sealed class EditDimensionFromFileTaskVM(EditDimensionFromFileTaskDM dm)
    : AbsTaskVM(dm)
{
    private readonly EditDimensionFromFileTaskDM dm = dm;
    /// <summary>
    /// The format view model is built once, around the format object the data model holds at
    /// construction.
    /// </summary>
    private CSVImportFormatVM format = new(dm.Format);

    public string File
    {
        get => dm.File;
        set => SetDmProperty(newValue => dm.File = newValue,
                             File,
                             value);
    }

    public CSVImportFormatVM Format
    {
        get => format; set
        {
            // The data model is updated only when SetProperty reports a change. It then takes the
            // underlying format of the new view model, which keeps the data model and the view
            // model in step.
            if (SetProperty(ref format, value))
                dm.Format = (CSVImportFormatDM)(value.DataModel);
        }
    }
}
