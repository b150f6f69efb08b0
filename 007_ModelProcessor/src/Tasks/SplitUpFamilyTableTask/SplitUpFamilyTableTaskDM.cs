/*
 * Data model for a family-table task on parts and assemblies, with one option of its own,
 * DeleteFamilyTable, which starts as true. CloneFrom copies the base state and then the option,
 * and Clone wraps that in a fresh instance. Equals compares the base state before the option.
 */
using System;
using System.Collections.ObjectModel;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks.Attributes;
using System.ComponentModel;

namespace ModelProcessor.Tasks.SplitUpFamilyTableTask;

[GTXmlType("SplitUpFamilyTable")]
[Categorized(Category.FamilyTable)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(SplitUpFamilyTableTaskVM))]
[TitleKey("Tasks_SplitUpFamilyTableTask_Title")]
[DescriptionKey("Tasks_SplitUpFamilyTableTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_SplitUpFamilyTable")]
[Since(2026, 1, 8)]
public sealed class SplitUpFamilyTableTaskDM : AbsTaskDM
, IDeepCopyable<SplitUpFamilyTableTaskDM>, IEquatable<SplitUpFamilyTableTaskDM>
{
    /// <summary>
    /// The two default kinds, part and assembly, fill a new collection for each instance.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        [
            new CreoModelTypes(CreoModelKind.Part), 
            new CreoModelTypes(CreoModelKind.Assembly)
        ];

    /// <summary>
    /// Indicates whether the element featuring the the family table and its corresponding file shall be deleted
    /// </summary>
    [field: GTXmlField("DeleteFamilyTable")]
    public bool DeleteFamilyTable { get; set; } = true;

    public override void CloneFrom(object instance)
    {
        // Throws InvalidCastException if instance is another task type.
        var from = (SplitUpFamilyTableTaskDM) instance;
        base.CloneFrom(from);
        DeleteFamilyTable = from.DeleteFamilyTable;
    }

    public override AbsTaskNodeDM Clone()
    {
        var dm = new SplitUpFamilyTableTaskDM();
        dm.CloneFrom(this);
        return dm;
    }

    /// <summary>
    /// Explicit interface form of Clone; the cast always succeeds because Clone constructs this
    /// type.
    /// </summary>
    SplitUpFamilyTableTaskDM IDeepCopyable<SplitUpFamilyTableTaskDM>.Clone() => (SplitUpFamilyTableTaskDM) Clone();

    public bool Equals(SplitUpFamilyTableTaskDM other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
            base.Equals(other)
            && DeleteFamilyTable.Equals(other.DeleteFamilyTable);
    }

    public override bool Equals(object obj)
    {
        // Returns false for null or for another type, because the is test fails.
        return ReferenceEquals(this, obj) || obj is SplitUpFamilyTableTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        // The suffix is added only when DeleteFamilyTable is true; when it is false, the text ends
        // after "Split up family table".
        return $"{base.ToString()} - Split up family table " + (DeleteFamilyTable ? " and delete family table" : "");
    }
}
