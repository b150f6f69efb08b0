using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditParameterFromFileTask;


/// <summary>
/// Η κλάση <c>EditParameterFromFileTaskDM</c>
/// περιλαμβάνει τις πληροφορίες της διαδικασίας <c>EditParameterFromFileTask</c>,
/// η οποία επικαιροποιεί ή δημιουργεί παραμέτρους του μοντέλου από αρχείο εισαγωγής.
/// </summary>
[GTXmlType("EditParameterFromFile")]
[Categorized(Category.Parameter)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(EditParameterFromFileTaskVM))]
[TitleKey("Tasks_EditParameterFromFileTask_Title")]
[DescriptionKey("Tasks_EditParameterFromFileTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026, 9, 1)]
[ValidForCreoModels(CreoModelKind.Part, CreoModelKind.Assembly, CreoModelKind.Drawing)]
[HelpKey("mp_Task_EditParamFromFile")]
public sealed class EditParameterFromFileTaskDM : AbsTaskDM, IDeepCopyable<EditParameterFromFileTaskDM>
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
    /// Καθορίζει αν θα εγγράφονται και οι αλλαγές στα περιεχόμενα συναρμολογήσεων (οι γονικές παράμετροι στα επιμέρους στοιχεία τους).
    /// </summary>
    [field: GTXmlField("WriteParameterForInstances")]
    public bool WriteParameterForInstances { get; set; } = true;

    /// <summary>
    /// Καθορίζει αν για παραμέτρους που ορίζονται στο πίνακα παραλλαγών, θα αντικατασταθούν οι τιμές του πίνακα με τις τιμές από το υπο επεξεργασία αρχείο.
    /// </summary>
    [field: GTXmlField("ReplaceParametersInFamilyTable")]
    public bool ReplaceParametersInFamilyTable { get; set; }
    
    /// <summary>
    /// Καθορίζει αν οι παράμετροι θα αντικατασταίνονται και στα ενσωματωμένα αντικείμενα με τις τιμές από το υπο επεξεργασία αρχείο.
    /// Αυτό αφορά μόνο τα αντικείμενα που δεν χαρακτηρίστηκαν ως ανεξάρτητα, δηλαδή τα αντικείμενα που η Creo καλεί κλειδωμένα.
    /// </summary>
    [field: GTXmlField("AutomaticallyUnlockInstances")]
    public bool AutomaticallyUnlockInstances { get; set; }
    
    /// <summary>
    /// Δημιουργεί ένα νέο αντίγραφο της <c>EditParameterFromFileTaskDM</c>.
    /// </summary>
    /// <returns></returns>
    public override EditParameterFromFileTaskDM Clone()
    {
        // Clone builds an empty instance and fills it through CloneFrom, so the copying rules live
        // in one place.
        var clone = new EditParameterFromFileTaskDM();
        clone.CloneFrom(this);
        return clone;
    }
    
    EditParameterFromFileTaskDM IDeepCopyable<EditParameterFromFileTaskDM>.Clone() => Clone();

    /// <summary>
    /// The cast throws InvalidCastException for any other type; callers must pass an
    /// EditParameterFromFileTaskDM.
    /// </summary>
    public override void CloneFrom(object instance)
    {
        EditParameterFromFileTaskDM dm = (EditParameterFromFileTaskDM)instance;
        
        base.CloneFrom(dm);
        File = dm.File;
        // The format is cloned, not shared, so changing the copy's CSV settings leaves the source
        // task unchanged; the strings and flags are plain values.
        Format = dm.Format.Clone();
        WriteParameterForInstances = dm.WriteParameterForInstances;
        ReplaceParametersInFamilyTable = dm.ReplaceParametersInFamilyTable;
        AutomaticallyUnlockInstances = dm.AutomaticallyUnlockInstances;
    }
    
    /// <summary>
    /// Συγκρίνει τε τρέχοντα αντικείμενο με το αντικείμενο <paramref name="other"/> ανά Συγκρίνει τον τρέχοντα τύπο με το αντικείμενο <paramref name="other"/> ανά αξία. Επιστρέφει την τιμή <c>false</c> για μη έγκυρα αντικείμενα τύπου <c>EditParameterFromFileTaskDM</c> ή άλλους τύπους.
    /// </summary>
    /// <param name="other">Ένα αντικείμενο με το οποίο θα συγκριθεί το τρέχον αντικείμενο.</param>
    /// <returns>Η τιμή <c>true</c>, αν το αντικείμενο αυτό είναι ίδιο με το <c>other</c>, αλλιώς <c>false</c>.</returns>
    public bool Equals(EditParameterFromFileTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // Format is compared with its own Equals, so two tasks holding separate but equal format
        // objects still match.
        return base.Equals(other)
               && File == other.File
               && Format.Equals(other.Format)
               && WriteParameterForInstances == other.WriteParameterForInstances
               && ReplaceParametersInFamilyTable == other.ReplaceParametersInFamilyTable
               && AutomaticallyUnlockInstances == other.AutomaticallyUnlockInstances;
    }
    
    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(this, obj)) return true;
        // Any other type, or null, falls through to false.
        if (obj is EditParameterFromFileTaskDM editModelParametersFromFileTaskDM) return Equals(editModelParametersFromFileTaskDM);
        return false;
    }
    
    /// <summary>
    /// The text names the file, the format and all three flags, so two settings that differ only in
    /// one flag still read differently.
    /// </summary>
    public override string ToString() =>
        $"{base.ToString()} - Edit model parameters from {File} ({Format}), write instances {WriteParameterForInstances}, " +
        $"replace in family table {ReplaceParametersInFamilyTable}, auto unlock {AutomaticallyUnlockInstances}";
}
