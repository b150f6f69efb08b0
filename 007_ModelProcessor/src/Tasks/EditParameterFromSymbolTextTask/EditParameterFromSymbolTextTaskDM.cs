using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.EditParameterFromSymbolTextTask;


/// <summary>
/// Η κλάση <c>EditParameterFromSymbolTextTaskDM</c>
/// περιλαμβάνει τις πληροφορίες της διαδικασίας <c>EditParameterFromSymbolTextTask</c>,
/// η οποία επικαιροποιεί ή δημιουργεί παραμέτρους από το κείμενο συμβόλων του μοντέλου.
/// </summary>
[GTXmlType("EditParameterFromSymbolText")]
[Categorized(Category.Parameter)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(EditParameterFromSymbolTextTaskVM))]
[TitleKey("Tasks_EditParameterFromSymbolTextTask_Title")]
[DescriptionKey("Tasks_EditParameterFromSymbolTextTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026, 9, 22)]
[ValidForCreoModels(CreoModelKind.Drawing)]
[HelpKey("mp_Task_EditParamSymText")]
public sealed class EditParameterFromSymbolTextTaskDM : AbsTaskDM, IDeepCopyable<EditParameterFromSymbolTextTaskDM>
{
    /// <summary>
    /// Το σύνολο των εντολών επεξεργασίας συμβολικού κειμένου που θα εφαρμοστούν στις παραμέτρους.
    /// </summary>
    [field: GTXmlField("SymbolTexts")]
    public ObservableCollection<RegexValueTriple> SymbolTexts { get; set; } = [];
    
    /// <summary>
    /// Ορίζει πού θα εγγραφεί (δηλαδή, στο μοντέλο ή στα στοιχεία του φύλλου).
    /// </summary>
    [field: GTXmlField("WriteTo")]
    public WriteSymbolTextTo WriteTo { get; set; }

    /// <summary>
    /// Δημιουργεί ένα νέο αντίγραφο της <c>EditParameterFromSymbolTextTaskDM</c>.
    /// </summary>
    /// <returns></returns>
    public override EditParameterFromSymbolTextTaskDM Clone()
    {
        // Clone builds an empty instance and fills it through CloneFrom, so the copying rules live
        // in one place.
        var clone = new EditParameterFromSymbolTextTaskDM();
        clone.CloneFrom(this);
        return clone;
    }
    
    /// <summary>
    /// The interface method forwards to the public Clone so both paths return the same deep copy.
    /// </summary>
    EditParameterFromSymbolTextTaskDM IDeepCopyable<EditParameterFromSymbolTextTaskDM>.Clone() => Clone();

    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException for any other type; callers must pass an
        // EditParameterFromSymbolTextTaskDM.
        EditParameterFromSymbolTextTaskDM dm = (EditParameterFromSymbolTextTaskDM)instance;
        
        // Base fields are copied first, then the fields this class adds.
        base.CloneFrom(dm);
        // Each RegexValueTriple is cloned into a new collection, so editing the copy's rows never
        // changes the source task.
        SymbolTexts = new ObservableCollection<RegexValueTriple>(dm.SymbolTexts.Select(symbolText => symbolText.Clone()));
        WriteTo = dm.WriteTo;
    }

    /// <summary>
    /// Συγκρίνει τε τρέχοντα αντικείμενο με το αντικείμενο <paramref name="other"/> ανά Συγκρίνει τον τρέχοντα τύπο με το αντικείμενο <paramref name="other"/> ανά αξία. Επιστρέφει την τιμή <c>false</c> για μη έγκυρα αντικείμενα τύπου <c>EditParameterFromSymbolTextTaskDM</c> ή άλλους τύπους.
    /// </summary>
    /// <param name="other">Ένα αντικείμενο με το οποίο θα συγκριθεί το τρέχον αντικείμενο.</param>
    /// <returns>Η τιμή <c>true</c>, αν το αντικείμενο αυτό είναι ίδιο με το <c>other</c>, αλλιώς <c>false</c>.</returns>
    public bool Equals(EditParameterFromSymbolTextTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // SequenceEqual compares rows in order with their own Equals, so the same triples in a
        // different order count as different.
        return base.Equals(other)
               && SymbolTexts.SequenceEqual(other.SymbolTexts)
               && WriteTo == other.WriteTo;
    }
    
    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(this, obj)) return true;
        // Any other type, or null, falls through to false.
        if (obj is EditParameterFromSymbolTextTaskDM symbolTextsPlacementTaskDM) return Equals(symbolTextsPlacementTaskDM);
        return false;
    }
    
    /// <summary>
    /// Lists every symbol text row after the write target, comma separated, inside brackets.
    /// </summary>
    public override string ToString() =>
        $"{base.ToString()} - Edit parameters from symbol texts in {WriteTo}: [{String.Join(", ", SymbolTexts.Select(symbolText => symbolText.ToString()))}]";
}
