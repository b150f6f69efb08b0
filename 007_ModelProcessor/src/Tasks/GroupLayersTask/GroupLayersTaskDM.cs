/*
 * Holds the settings for a layer-grouping task: the model kinds it applies to, the list of
 * layer-name patterns to match, and the name of the target group, each saved under its own XML
 * field name. Clone builds a blank instance and fills it through CloneFrom, which lets the base
 * class copy its part before copying the pattern list and group name. Equals compares the same
 * parts in the same order.
 */
using System.Collections.ObjectModel;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

using static ModelProcessor.CommonSource.CreoModelKindExtensions;

namespace ModelProcessor.Tasks.GroupLayersTask;

[GTXmlType("GroupLayers")]
[Categorized(category: Category.Layer)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(GroupLayersTaskVM))]
[TitleKey("Tasks_GroupLayersTask_Title")]
[DescriptionKey("Tasks_GroupLayersTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_GroupLayers")]
[Since(year: 2025, month: 1, day: 22)]

public sealed class GroupLayersTaskDM : AbsTaskDM, IDeepCopyable<GroupLayersTaskDM>, IEquatable<GroupLayersTaskDM>
{
    /// <summary>
    /// Starts with one entry for every kind AllCreoModelKinds yields. The attribute sits on the
    /// property's backing field and saves it as CreoScope.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(from kind in AllCreoModelKinds()
                                                                                                                                    select new CreoModelTypes(kind));

    [field: GTXmlField("Names")]
    public ObservableCollection<RegexValue> Names { get; set; } = new ObservableCollection<RegexValue>();

    [field: GTXmlField("GroupName")]
    public string GroupName { get; set; } = "";

    public override void CloneFrom(object instance)
    {
        GroupLayersTaskDM origin = (GroupLayersTaskDM)instance;
        base.CloneFrom(origin);
        // Builds a new collection from the cloned entries, so the copy gets its own list instead
        // of sharing the origin's list.
        Names = new ObservableCollection<RegexValue>(from n in origin.Names select n.Clone());
        GroupName = origin.GroupName;
    }

    public override AbsTaskNodeDM Clone()
    {
        GroupLayersTaskDM clone = new GroupLayersTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    GroupLayersTaskDM IDeepCopyable<GroupLayersTaskDM>.Clone() => (GroupLayersTaskDM)Clone();

    public bool Equals(GroupLayersTaskDM? other)
    {
        // Order matters for Names: SequenceEqual compares the lists element by element with each
        // RegexValue's Equals, so the same patterns in a different order are not equal.
        return other != null && (
                ReferenceEquals(this, other) ||
                (true && base.Equals(other)
                 && Names.SequenceEqual(other.Names)
                 && GroupName == other.GroupName)
        );
    }

    public override bool Equals(object? obj) => obj is GroupLayersTaskDM other && this.Equals(other);

    public override string ToString()
    {
        return $"{base.ToString()} - Group all layers named {string.Join(", ", Names.Select(n => n.ToString()))} to group {GroupName}";
    }
}
