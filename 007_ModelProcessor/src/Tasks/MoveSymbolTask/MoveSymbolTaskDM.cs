/*
 * Stores the symbols to move in a drawing as RegexValueQuintuple rows, serialized under the XML
 * field Symbols and starting empty. Clone creates a new instance and fills it via CloneFrom, which
 * copies base state and rebuilds the list from cloned rows. Equals needs base equality plus
 * matching rows in matching order. ToString lists every row after the base text.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.MoveSymbolTask
{
  /// <summary>
  /// Data model for the task MoveSymbolTask
  /// </summary>
  [GTXmlType("MoveSymbol")]
  [Categorized(Category.DrawingSymbols)]
  [TaskColor(TaskColor.Changing)]
  [TaskViewModel(typeof(MoveSymbolTaskVM))]
  [TitleKey("Tasks_MoveSymbolTask_Title")]
  [DescriptionKey("Tasks_MoveSymbolTask_Description")]
  [TaskScope(Scope.Body)]
  [Since(2026, 9, 1)]
  [ValidForCreoModels(CreoModelKind.Drawing)]
  [HelpKey("mp_Task_MoveSymbol")]

  sealed public class MoveSymbolTaskDM : AbsTaskDM, IDeepCopyable<MoveSymbolTaskDM>
  {
    #region Public members
    /// <summary>
    /// SymbolId/value set (Symbol to Move)
    /// </summary>
    [field: GTXmlField("Symbols")]
    public ObservableCollection<RegexValueQuintuple> Symbols { get; set; } = [];

    #endregion Public members

    #region Overridden methods
    /// <inheritdoc />
    public override MoveSymbolTaskDM Clone()
    {
      MoveSymbolTaskDM clone = new();
      clone.CloneFrom(this);

      return clone;
    }

    MoveSymbolTaskDM IDeepCopyable<MoveSymbolTaskDM>.Clone()
    {
      return Clone();
    }

    /// <inheritdoc/>
    public override void CloneFrom(object instance)
    {
      // Any argument that is not a MoveSymbolTaskDM throws InvalidCastException at this cast.
      MoveSymbolTaskDM other = (MoveSymbolTaskDM)instance;
      base.CloneFrom(other);

      // Building a new collection of row clones means that adding, removing or editing rows on the
      // copy leaves the source list untouched.
      Symbols = new ObservableCollection<RegexValueQuintuple>(other.Symbols.Select(symbol => symbol.Clone()));
    }

    /// <inheritdoc />
    public bool Equals(MoveSymbolTaskDM other)
    {
      if (other == null)
        return false;

      if (ReferenceEquals(this, other))
        return true;

      // Order matters here: rows [a, b] and [b, a] compare unequal, because SequenceEqual pairs
      // them by index.
      return base.Equals(other) &&
             Symbols.SequenceEqual(other.Symbols);
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        return ReferenceEquals(this, obj) || (obj is MoveSymbolTaskDM other && Equals(other));
    }

    ///<inheritdoc/>
    public override string ToString()
    {
      // Three rows a, b and c render as " - Move Symbols: [a, b, c]" after the base text.
      return base.ToString() + " - Move Symbols: [" + string.Join(", ", Symbols.Select(symbol => symbol.ToString())) + "]";
    }

    #endregion Overridden methods
  }
}
