using ModelProcessor.Filters.SolidRelationExistsFilter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteModelRelationsTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessorControls.DataClasses;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteModelRelationLines task to the new DeleteModelRelationsTask.
/// </summary>
[LegacyTask("deleteModelRelationLines")]
internal sealed class DeleteModelRelationLines : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        // legacy: rel (relations) and postrel (post relations) flags
        bool rel = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "rel") ?? false;
        // These two flags are read first because SearchIn below is derived from both.
        bool postrel = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "postrel") ?? false;

        DeleteModelRelationsTaskDM dm = new()
        {
            // legacy: comment_out
            CommentOutInsteadOfDeleting = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "comment_out") ?? false,
            // legacy: endif
            AutoFindEndIf = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "endif") ?? false,
            // legacy: startline/endline — legacy regex semantics, so convert to .NET regex
            DeleteBlockBegin = new RegexValue(AbsLegacyNode.ConsumeStringAttribute(taskNode, "startline") ?? "").FromImportedRegex(),
            DeleteBlockEnd = new RegexValue(AbsLegacyNode.ConsumeStringAttribute(taskNode, "endline") ?? "").FromImportedRegex(),
            // legacy: only rel = relations, only postrel = post relations, both or neither = both
            SearchIn = rel && !postrel
                ? SolidRelationExistsFilterSearchIn.Relations
                : (!rel && postrel ? SolidRelationExistsFilterSearchIn.PostRegenRelations : SolidRelationExistsFilterSearchIn.RelationsAndPostRegenRelations),
            // legacy: ignoreFailure
            DisableFailureCheck = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "ignoreFailure") ?? false
        };

        // The view model is built first and its Lines cleared so the list holds only the converted
        // legacy lines.
        DeleteModelRelationsTaskVM dmVM = new(dm);
        dmVM.Lines.Clear();

        // dellinec is read once before the loop, so the stated count bounds every pass; 100 is
        // used when it is missing.
        int lineCount = AbsLegacyNode.ConsumeIntAttribute(taskNode, "dellinec") ?? 100;
        for (int i = 0; i < lineCount; i++)
        {
            // A missing delline entry is skipped, and every present entry is converted from the
            // imported regex form.
            if (AbsLegacyNode.ConsumeStringAttribute(taskNode, $"delline{i}") is string line)
                dmVM.Lines.Add(new RegexValue(line).FromImportedRegex());
        }

        return dmVM;
    }
}
