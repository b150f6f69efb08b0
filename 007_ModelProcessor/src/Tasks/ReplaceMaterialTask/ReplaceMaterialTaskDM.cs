/*
 * Holds the settings of a task that replaces materials on parts: an ordered list of
 * RegexValueTuple entries and a material path, both stored for XML through attributes on the
 * backing fields. Clone builds an empty instance and calls CloneFrom, which lets the base copy its
 * part and then rebuilds the list from element clones. The typed IDeepCopyable Clone casts that
 * result, and equality and ToString read the same state.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;


namespace ModelProcessor.Tasks.ReplaceMaterialTask;

[GTXmlType("ReplaceMaterial")]
[Categorized(Category.Material)]
[TaskColor(Tasks.Attributes.TaskColor.Changing)]
[TaskViewModel(typeof(ReplaceMaterialTaskVM))]
[TitleKey("Tasks_ReplaceMaterialTask_Title")]
[DescriptionKey("Tasks_ReplaceMaterialTask_Description")]
[TaskScope(Tasks.Attributes.Scope.Body)]
[Since(2026, 6, 10)]
public sealed class ReplaceMaterialTaskDM : AbsTaskDM, IDeepCopyable<ReplaceMaterialTaskDM>, ICloneable, IEquatable<ReplaceMaterialTaskDM>

{
    /// <summary>
    /// The default scope is a single Part kind, stored under the XML name CreoScope.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new CreoModelTypes(CreoModelKind.Part)];

    [field: GTXmlField(nameof(Materials))]
    public ObservableCollection<RegexValueTuple> Materials { get; set; } = [];

    [field: GTXmlField(nameof(MaterialPath))]
    public string MaterialPath { get; set; } = "";

    public override void CloneFrom(object instance)
    {
        ReplaceMaterialTaskDM otherReplaceMaterialTaskDM = (ReplaceMaterialTaskDM)instance;
        base.CloneFrom(otherReplaceMaterialTaskDM);
        // Each entry is cloned into a new collection in source order, so the copy's list is a
        // separate collection from the source's.
        Materials = new ObservableCollection<RegexValueTuple>(otherReplaceMaterialTaskDM.Materials.Select((RegexValueTuple n) => n.Clone()));
        MaterialPath = otherReplaceMaterialTaskDM.MaterialPath;
    }

    public override AbsTaskNodeDM Clone()
    {
        ReplaceMaterialTaskDM replaceMaterialTaskDM = new ReplaceMaterialTaskDM();
        replaceMaterialTaskDM.CloneFrom(this);
        return replaceMaterialTaskDM;
    }

    /// <summary>
    /// This is an explicit implementation, and the cast always succeeds because Clone constructs
    /// this type.
    /// </summary>
    ReplaceMaterialTaskDM IDeepCopyable<ReplaceMaterialTaskDM>.Clone()
    {
        return (ReplaceMaterialTaskDM)Clone();
    }

    public bool Equals(ReplaceMaterialTaskDM? other)
    {
        if (other == null)
        {
            return false;
        }
        if (this == other)
        {
            return true;
        }
        // MaterialPath is compared with string.Equals, which is ordinal. Materials must match
        // element by element in the same order.
        if (base.Equals(other) && MaterialPath.Equals(other.MaterialPath) && Materials.SequenceEqual(other.Materials))
        {
            return true;
        }
        return false;
    }

    public override bool Equals(object? obj)
    {
        if (this != obj)
        {
            if (obj is ReplaceMaterialTaskDM other)
            {
                return Equals(other);
            }
            return false;
        }
        return true;
    }

    public override string ToString()
    {
        // Entries are joined with a bare comma, so two entries print as first,second with no
        // space.
        return $"{base.ToString()} - Replace Materials {string.Join(',', Materials.Select((RegexValueTuple m) => m.ToString()))} from material path {MaterialPath}";
    }
}
