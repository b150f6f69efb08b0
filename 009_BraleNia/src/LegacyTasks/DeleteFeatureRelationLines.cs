/*
 * Converts a legacy deleteFeatureRelationLines XML element into a DeleteFeatureRelationsTask view
 * model. A name filter built from featname selects the features, the flags and block markers are
 * copied over, and the dellinec and delline attributes give the lines to remove. A missing
 * attribute falls back to false, to an empty RegexValue or, for the line count, to zero.
 */
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteFeatureRelationsTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessorControls.DataClasses;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteFeatureRelationLines task to the new DeleteFeatureRelationsTask.
/// The name filter matches the feature name (legacy semantics).
/// </summary>
[LegacyTask("deleteFeatureRelationLines")]
internal sealed class DeleteFeatureRelationLines : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        // The name filter is added as a child of an AllFeatureFilterDM, and that combined filter
        // is what the task receives as FeatureFilter.
        AllFeatureFilterDM allFeatures = new();
        allFeatures.AddChild(new NameFeatureFilterDM()
        {
            // legacy: featname
            MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "featname") ?? new()
        });

        DeleteFeatureRelationsTaskDM dm = new()
        {
            // legacy: comment_out
            CommentOutInsteadOfDeleting = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "comment_out") ?? false,
            // legacy: ignoreFailure
            DisableFailureCheck = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "ignoreFailure") ?? false,
            FeatureFilter = allFeatures,
            // legacy: startline/endline/endif
            DeleteBlockBegin = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "startline") ?? new(),
            DeleteBlockEnd = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "endline") ?? new(),
            AutoFindEndIf = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "endif") ?? false
        };

        // legacy: dellinec = number of lines, delline0..n
        int lineCount = AbsLegacyNode.ConsumeIntAttribute(taskNode, "dellinec") ?? 0;
        // With no dellinec, no lines are read. Every index below the count adds an entry, so with
        // dellinec="2" and only delline0 present, delline1 still becomes an empty RegexValue.
        for (int i = 0; i < lineCount; i++)
            dm.Lines.Add(AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, $"delline{i}") ?? new());

        return new DeleteFeatureRelationsTaskVM(dm);
    }
}
