using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditMaterialFromFileTask;


/// <summary>
/// Η κλάση <c>EditMaterialFromFileTaskDM</c>
/// περιλαμβάνει τις πληροφορίες της διαδικασίας <c>EditMaterialFromFileTask</c>,
/// η οποία επικαιροποιεί ή δημιουργεί το υλικό του μοντέλου από αρχείο εισαγωγής.
/// </summary>
[GTXmlType("EditMaterialFromFile")]
[Categorized(Category.Material)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(EditMaterialFromFileTaskVM))]
[TitleKey("Tasks_EditMaterialFromFileTask_Title")]
[DescriptionKey("Tasks_EditMaterialFromFileTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026, 9, 1)]
[ValidForCreoModels(CreoModelKind.Part)]
[HelpKey("mp_Task_EditMaterialFromFile")]
public sealed class EditMaterialFromFileTaskDM : AbsTaskDM, IDeepCopyable<EditMaterialFromFileTaskDM>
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
    /// Η διαδρομή του υλικού.
    /// </summary>
    [field: GTXmlField("MaterialPath")]
    public string MaterialPath { get; set; } = "";

    /// <summary>
    /// Καθορίζει αν θα εγγράφονται και οι αλλαγές στα περιεχόμενα συναρμολογήσεων (τα επιμέρους στοιχεία τους).
    /// </summary>
    [field: GTXmlField("WriteParameterForInstances")]
    public bool WriteParameterForInstances { get; set; } = true;

    /// <summary>
    /// Δημιουργεί ένα νέο αντίγραφο της <c>EditMaterialFromFileTaskDM</c>.
    /// </summary>
    /// <returns></returns>
    public override EditMaterialFromFileTaskDM Clone()
    {
        // Clone builds an empty instance and fills it through CloneFrom, so the copying rules live
        // in one place.
        var clone = new EditMaterialFromFileTaskDM();
        clone.CloneFrom(this);
        return clone;
    }
    
    EditMaterialFromFileTaskDM IDeepCopyable<EditMaterialFromFileTaskDM>.Clone() => Clone();

    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException for any other type; callers must pass an
        // EditMaterialFromFileTaskDM.
        EditMaterialFromFileTaskDM dm = (EditMaterialFromFileTaskDM)instance;
        
        base.CloneFrom(dm);
        File = dm.File;
        // The format is cloned so the copy and the source never share one format object;
        // MaterialPath and the flag are plain values.
        Format = dm.Format.Clone();
        MaterialPath = dm.MaterialPath;
        WriteParameterForInstances = dm.WriteParameterForInstances;
    }
    
    /// <summary>
    /// Συγκρίνει τε τρέχοντα αντικείμενο με το αντικείμενο <paramref name="other"/> ανά Συγκρίνει τον τρέχοντα τύπο με το αντικείμενο <paramref name="other"/> ανά αξία. Επιστρέφει την τιμή <c>false</c> για μη έγκυρα αντικείμενα τύπου <c>EditMaterialFromFileTaskDM</c> ή άλλους τύπους.
    /// </summary>
    /// <param name="other">Ένα αντικείμενο με το οποίο θα συγκριθεί το τρέχον αντικείμενο.</param>
    /// <returns>Η τιμή <c>true</c>, αν το αντικείμενο αυτό είναι ίδιο με το <c>other</c>, αλλιώς <c>false</c>.</returns>
    public bool Equals(EditMaterialFromFileTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // Format is compared by value through its Equals; the two strings are compared with
        // ordinal, case-sensitive equality.
        return base.Equals(other)
               && File == other.File
               && Format.Equals(other.Format)
               && MaterialPath == other.MaterialPath
               && WriteParameterForInstances == other.WriteParameterForInstances;
    }
    
    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(this, obj)) return true;
        // Any other type, or null, falls through to false.
        if (obj is EditMaterialFromFileTaskDM editModelParametersFromFileTaskDM) return Equals(editModelParametersFromFileTaskDM);
        return false;
    }
    
    public override string ToString() =>
        $"{base.ToString()} - Edit material from {File} ({Format}), material path {MaterialPath}, write instances {WriteParameterForInstances}";
}
