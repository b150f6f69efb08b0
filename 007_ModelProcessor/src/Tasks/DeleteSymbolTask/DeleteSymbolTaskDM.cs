/*
 * Holds the settings of a drawing task that removes symbols, as a list of match entries. Clone
 * builds a fresh instance and fills it through CloneFrom, which copies the base settings and then
 * deep-copies the list. Equals compares the base settings and the list element by element.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessorControls.DataClasses;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Collections.ObjectModel;
using System.Linq;
using ModelProcessor.Tasks.DeleteSymbolTask;

namespace ModelProcessor.Tasks.DeleteSymbolTask;

[GTXmlType("DeleteSymbol")]
[Categorized(Category.DrawingSymbols)]
[TaskColor(TaskColor.Removing)]
[TaskViewModel(typeof(DeleteSymbolTaskVM))]
[TitleKey("Tasks_DeleteSymbolTask_Title")]
[DescriptionKey("Tasks_DeleteSymbolTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026,9,1)]
[ValidForCreoModels(CreoModelKind.Drawing)]
[HelpKey("mp_Task_DeleteSymbol")]

public sealed class DeleteSymbolTaskDM: AbsTaskDM, IDeepCopyable<DeleteSymbolTaskDM>, IEquatable<DeleteSymbolTaskDM>
{
    /// <summary>
    /// The list starts empty, not null, so Clone, Equals and ToString can enumerate it without a
    /// check.
    /// </summary>
    [field: GTXmlField("Symbols")] public ObservableCollection<RegexValueQuadruple> Symbols { get; set; } = [];

    public override DeleteSymbolTaskDM Clone()
    {
        DeleteSymbolTaskDM result = new();
        result.CloneFrom(this);
        return result;
    }

    DeleteSymbolTaskDM IDeepCopyable<DeleteSymbolTaskDM>.Clone() => Clone();

    public override void CloneFrom(object instance) 
    {
        DeleteSymbolTaskDM other = (DeleteSymbolTaskDM)instance;
        base.CloneFrom(other);
        // Each entry is cloned into a new collection, so editing the copy's list or its entries
        // leaves the source unchanged.
        Symbols = new ObservableCollection<RegexValueQuadruple>(other.Symbols.Select(symbol => symbol.Clone()));
    }

    public bool Equals(DeleteSymbolTaskDM other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        // SequenceEqual checks the entries pairwise in order, so lists [a, b] and [b, a] are not
        // equal.
        return base.Equals(other) &&
               Symbols.SequenceEqual(other.Symbols);
    }

    public override bool Equals(object obj) => ReferenceEquals(this, obj) || obj is DeleteSymbolTaskDM other && Equals(other);
    public override string ToString() => base.ToString() + " - Delete Symbols: [" + string.Join(", ", Symbols.Select(symbol => symbol.ToString()))+"]";
}
