/*
 * Wraps an EditMaterialFromFileTaskDM for the settings view. File, MaterialPath and
 * WriteParameterForInstances read and write straight through to the data model via SetDmProperty.
 * Format instead keeps its own CSVImportFormatVM, built once in the constructor, and hands that
 * wrapper's data model back to the task when the wrapper is replaced.
 */
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditMaterialFromFileTask;


/// <summary>
/// Η κλάση <c>EditMaterialFromFileTaskVM</c>
/// είναι το μοντέλο για την όψη του task που επικαιροποιεί ή δημιουργεί το υλικό του μοντέλου από αρχείο εισαγωγής.
/// </summary>
[SettingsView(typeof(EditMaterialFromFileTaskView))]
public sealed class EditMaterialFromFileTaskVM : AbsTaskVM
{
    /// <summary>
    /// Hides the inherited dm with the concrete task type, so the properties reach the
    /// task-specific fields without casting.
    /// </summary>
    private new readonly EditMaterialFromFileTaskDM dm;


    #region Properties

    /// <inheritdoc cref="EditMaterialFromFileTaskDM.File"/>
    public string File
    {
        get => dm.File;
        set => SetDmProperty(newValue => dm.File = newValue, File, value);
    }

    private CSVImportFormatVM format;

    /// <inheritdoc cref="EditMaterialFromFileTaskDM.Format"/>
    public CSVImportFormatVM Format
    {
        get => format;
        set
        {
            // The task's Format is replaced only when SetProperty reports a change. The new value
            // is the new wrapper's DataModel, cast to CSVImportFormatDM.
            if (SetProperty(ref format, value))
                dm.Format = (CSVImportFormatDM)value.DataModel;
        }
    }

    /// <inheritdoc cref="EditMaterialFromFileTaskDM.MaterialPath"/>
    public string MaterialPath
    {
        get => dm.MaterialPath;
        set => SetDmProperty(newValue => dm.MaterialPath = newValue, MaterialPath, value);
    }

    /// <inheritdoc cref="EditMaterialFromFileTaskDM.WriteParameterForInstances"/>
    public bool WriteParameterForInstances
    {
        get => dm.WriteParameterForInstances;
        set => SetDmProperty(newValue => dm.WriteParameterForInstances = newValue, WriteParameterForInstances, value);
    }
    #endregion


    public EditMaterialFromFileTaskVM(EditMaterialFromFileTaskDM dm) : base(dm)
    {
        this.dm = dm;
        
        // Assigns the field directly rather than through the setter, so dm.Format is left
        // untouched during construction.
        format = new CSVImportFormatVM(dm.Format);
    }
}
