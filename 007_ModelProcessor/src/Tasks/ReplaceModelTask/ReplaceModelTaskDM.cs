/*
 * Holds the settings of a task that replaces models in assemblies: an ordered list of
 * RegexValueTuple entries and a flag for retrieving models with the same name, stored for XML
 * through attributes on the backing fields. Clone builds an empty instance and fills it via
 * CloneFrom, which lets the base copy its part and then rebuilds the list from element clones. The
 * typed IDeepCopyable Clone casts that result, and equality and ToString cover base state plus
 * both fields.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;


namespace ModelProcessor.Tasks.ReplaceModelTask;

[GTXmlType("ReplaceModel")]
[Categorized(Category.Model)]
[TaskColor(Tasks.Attributes.TaskColor.Changing)]
[TaskViewModel(typeof(ReplaceModelTaskVM))]
[TitleKey("Tasks_ReplaceModelTask_Title")]
[DescriptionKey("Tasks_ReplaceModelTask_Description")]
[TaskScope(Tasks.Attributes.Scope.Body)]
[HelpKey("mp_Task_ReplaceModel")]
[Since(2024, 12, 2)]
public sealed class ReplaceModelTaskDM : AbsTaskDM, IDeepCopyable<ReplaceModelTaskDM>, ICloneable, IEquatable<ReplaceModelTaskDM>
{
    /// <summary>
    /// The default scope is a single Assembly kind, stored under the XML name CreoScope.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new CreoModelTypes(CreoModelKind.Assembly)];

    [field: GTXmlField(nameof(Models))]
    public ObservableCollection<RegexValueTuple> Models { get; set; } = [];

    [field: GTXmlField(nameof(RetrieveModelsWithSameName))]
    public bool RetrieveModelsWithSameName { get; set; }

    public override void CloneFrom(object instance)
    {
        ReplaceModelTaskDM otherReplaceModelTaskDM = (ReplaceModelTaskDM)instance;
        base.CloneFrom(otherReplaceModelTaskDM);
        // Rebuilding the collection from per-entry clones keeps the copy's list apart from the
        // source's. Source order is kept, which SequenceEqual in Equals relies on.
        Models = new ObservableCollection<RegexValueTuple>(otherReplaceModelTaskDM.Models.Select((RegexValueTuple n) => n.Clone()));
        RetrieveModelsWithSameName = otherReplaceModelTaskDM.RetrieveModelsWithSameName;
    }

    public override AbsTaskNodeDM Clone()
    {
        ReplaceModelTaskDM replaceModelTaskDM = new ReplaceModelTaskDM();
        replaceModelTaskDM.CloneFrom(this);
        return replaceModelTaskDM;
    }

    ReplaceModelTaskDM IDeepCopyable<ReplaceModelTaskDM>.Clone()
    {
        return (ReplaceModelTaskDM)Clone();
    }

    public bool Equals(ReplaceModelTaskDM? other)
    {
        if (other == null)
        {
            return false;
        }
        if (this == other)
        {
            return true;
        }
        // Models must match element by element in the same order, and the flag is compared by
        // value.
        if (base.Equals(other) && Models.SequenceEqual(other.Models) && RetrieveModelsWithSameName.Equals(other.RetrieveModelsWithSameName))
        {
            return true;
        }
        return false;
    }

    public override bool Equals(object? obj)
    {
        if (this != obj)
        {
            if (obj is ReplaceModelTaskDM other)
            {
                return Equals(other);
            }
            return false;
        }
        return true;
    }

    public override string ToString()
    {
        // The flag is printed in parentheses after the joined entries, for example "... - Replace
        // Model a, b (True)".
        return $"{base.ToString()} - Replace Model {string.Join(", ", Models.Select((RegexValueTuple n) => n.ToString()))} ({RetrieveModelsWithSameName})";
    }
}
