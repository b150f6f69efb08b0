using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditModelNotesFromFileTask;


/// <summary>
/// Η κλάση <c>EditModelNotesFromFileTaskVM</c>
/// είναι το μοντέλο για την όψη του task που επικαιροποιεί ή δημιουργεί σημειώσεις μοντέλου από αρχείο εισαγωγής.
/// </summary>
[SettingsView(typeof(EditModelNotesFromFileTaskView))]
public sealed class EditModelNotesFromFileTaskVM : AbsTaskVM
{
    /// <summary>
    /// This hides the base dm field with the concrete type, so the properties can reach the notes
    /// task fields without casting.
    /// </summary>
    private new readonly EditModelNotesFromFileTaskDM dm;


    #region Properties

    /// <inheritdoc cref="EditModelNotesFromFileTaskDM.File"/>
    public string File
    {
        get => dm.File;
        set => SetDmProperty(newValue => dm.File = newValue, File, value);
    }

    private CSVImportFormatVM format;

    /// <inheritdoc cref="EditModelNotesFromFileTaskDM.Format"/>
    public CSVImportFormatVM Format
    {
        get => format;
        set
        {
            // The data model gets the DataModel of the new format view model only when the value
            // actually changed.
            if (SetProperty(ref format, value))
                dm.Format = (CSVImportFormatDM)value.DataModel;
        }
    }

    /// <inheritdoc cref="EditModelNotesFromFileTaskDM.OnlyOnCurrentSheet"/>
    public bool OnlyOnCurrentSheet
    {
        get => dm.OnlyOnCurrentSheet;
        set => SetDmProperty(newValue => dm.OnlyOnCurrentSheet = newValue, OnlyOnCurrentSheet, value);
    }
    #endregion


    public EditModelNotesFromFileTaskVM(EditModelNotesFromFileTaskDM dm) : base(dm)
    {
        this.dm = dm;
        
        // The field is set directly, so construction raises no change notification and does not
        // write the format back to dm.
        format = new CSVImportFormatVM(dm.Format);
    }
}
