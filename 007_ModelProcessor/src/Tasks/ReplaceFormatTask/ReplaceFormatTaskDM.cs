/*
 * Holds the settings of a task that replaces formats in drawings: an ordered list of
 * RegexValueTriple replacements, a frame folder, a multi-model choice and a current-sheet flag,
 * all stored for XML through attributes on the backing fields. Clone creates an empty instance and
 * fills it through CloneFrom, which lets the base copy its part and then rebuilds the list from
 * element clones. Equality and ToString read the same fields on top of base state.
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


namespace ModelProcessor.Tasks.ReplaceFormatTask;

[GTXmlType("ReplaceFormat")]
[Categorized(Category.Drawing)]
[TaskColor(Tasks.Attributes.TaskColor.Changing)]
[TaskViewModel(typeof(ReplaceFormatTaskVM))]
[TitleKey("Tasks_ReplaceFormatTask_Title")]
[DescriptionKey("Tasks_ReplaceFormatTask_Description")]
[TaskScope(Tasks.Attributes.Scope.Body)]
[Since(2025, 6, 11)]
[HelpKey("mp_Task_ReplaceDrawingFormat")]
public sealed class ReplaceFormatTaskDM : AbsTaskDM, IDeepCopyable<ReplaceFormatTaskDM>, ICloneable, IEquatable<ReplaceFormatTaskDM>
{
    /// <summary>
    /// The default scope is a single Drawing kind, stored under the XML name CreoScope.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new CreoModelTypes(CreoModelKind.Drawing)];

    [field: GTXmlField(nameof(Replacements))]
    public ObservableCollection<RegexValueTriple> Replacements { get; set; } = [];

    [field: GTXmlField(nameof(FrameFolder))]
    public string FrameFolder { get; set; } = "";

    [field: GTXmlField(nameof(MultiModelSelection))]
    public ReplaceFormatMultiModelSelection MultiModelSelection { get; set; }

    [field: GTXmlField(nameof(OnlyOnCurrentSheet))]
    public bool OnlyOnCurrentSheet { get; set; }

    /// <summary>
    /// The covariant return type lets this one public method also serve as
    /// IDeepCopyable&lt;ReplaceFormatTaskDM&gt;.Clone, so no explicit implementation is needed.
    /// </summary>
    public override ReplaceFormatTaskDM Clone()
    {
        ReplaceFormatTaskDM replaceFormatTaskDM = new ReplaceFormatTaskDM();
        replaceFormatTaskDM.CloneFrom(this);
        return replaceFormatTaskDM;
    }

    public override void CloneFrom(object instance)
    {
        ReplaceFormatTaskDM otherTask = (ReplaceFormatTaskDM)instance;
        base.CloneFrom(otherTask);
        // A new collection is built from each element's Clone in source order, so adding or
        // removing entries in the copy's list leaves the source's list alone. Order matters
        // because Equals uses SequenceEqual.
        Replacements = new ObservableCollection<RegexValueTriple>(otherTask.Replacements.Select((RegexValueTriple t) => t.Clone()));
        OnlyOnCurrentSheet = otherTask.OnlyOnCurrentSheet;
        MultiModelSelection = otherTask.MultiModelSelection;
        FrameFolder = otherTask.FrameFolder;
    }

    public bool Equals(ReplaceFormatTaskDM? other)
    {
        if (other == null)
        {
            return false;
        }
        if (this == other)
        {
            return true;
        }
        // SequenceEqual is order-sensitive: replacements [A, B] and [B, A] make two tasks unequal
        // even with the same entries. FrameFolder uses ordinal string comparison.
        if (base.Equals(other) && Replacements.SequenceEqual(other.Replacements) && OnlyOnCurrentSheet == other.OnlyOnCurrentSheet && MultiModelSelection == other.MultiModelSelection && FrameFolder == other.FrameFolder)
        {
            return true;
        }
        return false;
    }

    public override bool Equals(object? obj)
    {
        if (this != obj)
        {
            if (obj is ReplaceFormatTaskDM other)
            {
                return Equals(other);
            }
            return false;
        }
        return true;
    }

    public override string ToString()
    {
        // Replacements are joined with ", " inside brackets, so an empty list prints as [].
        return $"{base.ToString()} - Replace Drawing Formats: [{string.Join(", ", Replacements.Select((RegexValueTriple t) => t.ToString()))}] (only on current: {OnlyOnCurrentSheet}, from folder: {FrameFolder}, Multi Model: {MultiModelSelection})";
    }
}
