using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.MoveTableTask;

/// <summary>
/// Data-model for moving a given set of tables to another position.
/// </summary>
[GTXmlType("MoveTable")]
[Categorized(Category.DrawingTable)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(MoveTableTaskVM))]
[TitleKey("Tasks_MoveTableTask_Title")]
[DescriptionKey("Tasks_MoveTableTask_Description")]
[TaskScope(Scope.Body)]
[Since(2025, 05, 05)]
[HelpKey("mp_Task_MoveTable")]
public sealed class MoveTableTaskDM : AbsTaskDM, IDeepCopyable<MoveTableTaskDM>, IEquatable<MoveTableTaskDM>
{
    /// <inheritdoc />
    public override MoveTableTaskDM Clone()
    {
        // This override returns MoveTableTaskDM directly, so callers get the concrete type without
        // a cast.
        MoveTableTaskDM clone = new();
        clone.CloneFrom(this);
        return clone;
    }

    /// <inheritdoc />
    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException if the instance is not a MoveTableTaskDM.
        MoveTableTaskDM t = (MoveTableTaskDM)instance;
        base.CloneFrom(t);
        // Each entry is cloned into a new collection, so editing the clone's tables never changes
        // the source's list or entries.
        Tables = new ObservableCollection<RegexValueQuintuple>(t.Tables.Select(t => t.Clone()));
    }

    /// <inheritdoc />
    public bool Equals(MoveTableTaskDM? other)
    {
        if (other == null)
        {
            return false;
        }

        // SequenceEqual depends on order: the same tables in a different order count as unequal.
        // An empty list equals another empty list.
        return ReferenceEquals(this, other)
               || base.Equals(other)
               && Tables.SequenceEqual(other.Tables);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is MoveTableTaskDM other && Equals(other));
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // For example, two tables are listed as "... - Move Tables: [a, b]", with each entry
        // formatted by its own ToString.
        return base.ToString() + " - Move Tables: [" + string.Join(", ", Tables.Select(t => t.ToString())) + "]";
    }

    #region Properties

    /// <summary>
    /// Gets or sets the kind of Creo models in which this task is operating on.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
    [
        new(CreoModelKind.Drawing)
    ];

    /// <summary>
    /// Gets or sets the Tables that will be moved.
    /// </summary>
    [field: GTXmlField("Tables")]
    public ObservableCollection<RegexValueQuintuple> Tables { get; set; } = [];

    #endregion
}
