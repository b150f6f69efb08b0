using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditModelNotesFromFileTask;


/// <summary>
/// Η κλάση <c>EditModelNotesFromFileTaskDM</c>
/// περιλαμβάνει τις πληροφορίες της διαδικασίας <c>EditModelNotesFromFileTask</c>,
/// η οποία επικαιροποιεί ή δημιουργεί σημειώσεις μοντέλου από αρχείο εισαγωγής.
/// </summary>
[GTXmlType("EditModelNotesFromFile")]
[Categorized(Category.DrawingNotes)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(EditModelNotesFromFileTaskVM))]
[TitleKey("Tasks_EditModelNotesFromFileTask_Title")]
[DescriptionKey("Tasks_EditModelNotesFromFileTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026, 9, 1)]
[ValidForCreoModels(CreoModelKind.Drawing)]
[HelpKey("mp_Task_EditModelNotesFromFile")]
public sealed class EditModelNotesFromFileTaskDM : AbsTaskDM, IDeepCopyable<EditModelNotesFromFileTaskDM>
{
    /// <summary>
    /// Το αρχείο εισαγωγής.
    /// </summary>
    [field: GTXmlField("File")]
    public string File { get; set; } = "";

    /// <summary>
    /// Η μορφή του αρχείου εισαγωγής.
    /// </summary>
    [field: GTXmlField("Format")]
    public CSVImportFormatDM Format { get; set; } = new();

    /// <summary>
    /// Καθορίζει αν θα ενημερωθούν τα σχόλια μόνο στο τρέχον φύλλο του σχεδίου ή σε όλα τα φύλλα του σχεδίου.
    /// </summary>
    [field: GTXmlField("OnlyOnCurrentSheet")]
    public bool OnlyOnCurrentSheet { get; set; }
    
    /// <summary>
    /// Δημιουργεί ένα νέο αντίγραφο της <c>EditModelNotesFromFileTaskDM</c>.
    /// </summary>
    /// <returns></returns>
    public override EditModelNotesFromFileTaskDM Clone()
    {
        // Clone builds an empty instance and fills it through CloneFrom, so the copying rules live
        // in one place.
        var clone = new EditModelNotesFromFileTaskDM();
        clone.CloneFrom(this);
        return clone;
    }
    
    EditModelNotesFromFileTaskDM IDeepCopyable<EditModelNotesFromFileTaskDM>.Clone() => Clone();

    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException for any other type; callers must pass an
        // EditModelNotesFromFileTaskDM.
        EditModelNotesFromFileTaskDM dm = (EditModelNotesFromFileTaskDM)instance;
        
        base.CloneFrom(dm);
        File = dm.File;
        // The format is cloned so the copy and the source never share one format object.
        Format = dm.Format.Clone();
        OnlyOnCurrentSheet = dm.OnlyOnCurrentSheet;
    }
    
    /// <summary>
    /// Συγκρίνει τε τρέχοντα αντικείμενο με το αντικείμενο <paramref name="other"/> ανά Συγκρίνει τον τρέχοντα τύπο με το αντικείμενο <paramref name="other"/> ανά αξία. Επιστρέφει την τιμή <c>false</c> για μη έγκυρα αντικείμενα τύπου <c>EditModelNotesFromFileTaskDM</c> ή άλλους τύπους.
    /// </summary>
    /// <param name="other">Ένα αντικείμενο με το οποίο θα συγκριθεί το τρέχον αντικείμενο.</param>
    /// <returns>Η τιμή <c>true</c>, αν το αντικείμενο αυτό είναι ίδιο με το <c>other</c>, αλλιώς <c>false</c>.</returns>
    public bool Equals(EditModelNotesFromFileTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // Format is compared by value through its Equals, not by reference.
        return base.Equals(other)
               && File == other.File
               && Format.Equals(other.Format)
               && OnlyOnCurrentSheet == other.OnlyOnCurrentSheet;
    }
    
    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(this, obj)) return true;
        // Any other type, or null, falls through to false.
        if (obj is EditModelNotesFromFileTaskDM editModelNotesFromFileTaskDM) return Equals(editModelNotesFromFileTaskDM);
        return false;
    }
    
    public override string ToString() =>
        $"{base.ToString()} - Edit model notes from {File} ({Format}), only on current sheet {OnlyOnCurrentSheet}";
}
