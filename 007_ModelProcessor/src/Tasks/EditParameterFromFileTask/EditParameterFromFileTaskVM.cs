/*
 * Wraps an EditParameterFromFileTaskDM for the settings view. File and the three bool options are
 * thin pass-throughs to the data model via SetDmProperty, so the view model holds no copy of them.
 * Format is the exception: it holds its own CSVImportFormatVM, created from the task's format in
 * the constructor. Replacing that wrapper writes its DataModel back into the task.
 */
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditParameterFromFileTask;


/// <summary>
/// Η κλάση <c>EditParameterFromFileTaskVM</c>
/// είναι το μοντέλο για την όψη του task που επικαιροποιεί ή δημιουργεί παραμέτρους του μοντέλου από αρχείο εισαγωγής.
/// </summary>
[SettingsView(typeof(EditParameterFromFileTaskView))]
public sealed class EditParameterFromFileTaskVM : AbsTaskVM
{
    /// <summary>
    /// Hides the inherited dm with the concrete type, so the property accessors can read the
    /// parameter task's fields directly.
    /// </summary>
    private new readonly EditParameterFromFileTaskDM dm;


    #region Properties

    /// <inheritdoc cref="EditParameterFromFileTaskDM.File"/>
    public string File
    {
        get => dm.File;
        set => SetDmProperty(newValue => dm.File = newValue, File, value);
    }

    private CSVImportFormatVM format;

    /// <inheritdoc cref="EditParameterFromFileTaskDM.Format"/>
    public CSVImportFormatVM Format
    {
        get => format;
        set
        {
            // The task's Format is changed only when SetProperty reports a change. The cast to
            // CSVImportFormatDM throws if the wrapper holds another model type.
            if (SetProperty(ref format, value))
                dm.Format = (CSVImportFormatDM)value.DataModel;
        }
    }

    /// <inheritdoc cref="EditParameterFromFileTaskDM.WriteParameterForInstances"/>
    public bool WriteParameterForInstances
    {
        get => dm.WriteParameterForInstances;
        set => SetDmProperty(newValue => dm.WriteParameterForInstances = newValue, WriteParameterForInstances, value);
    }

    /// <inheritdoc cref="EditParameterFromFileTaskDM.ReplaceParametersInFamilyTable"/>
    public bool ReplaceParametersInFamilyTable
    {
        get => dm.ReplaceParametersInFamilyTable;
        set => SetDmProperty(newValue => dm.ReplaceParametersInFamilyTable = newValue, ReplaceParametersInFamilyTable, value);
    }

    /// <inheritdoc cref="EditParameterFromFileTaskDM.AutomaticallyUnlockInstances"/>
    public bool AutomaticallyUnlockInstances
    {
        get => dm.AutomaticallyUnlockInstances;
        set => SetDmProperty(newValue => dm.AutomaticallyUnlockInstances = newValue, AutomaticallyUnlockInstances, value);
    }
    #endregion


    public EditParameterFromFileTaskVM(EditParameterFromFileTaskDM dm) : base(dm)
    {
        this.dm = dm;
        
        // Sets the backing field directly, so the setter's write back to dm.Format does not run
        // here.
        format = new CSVImportFormatVM(dm.Format);
    }
}
