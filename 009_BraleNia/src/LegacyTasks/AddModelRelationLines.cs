/*
 * Converts a legacy addModelRelationLines element into an add-relations task. Two numbered
 * attribute series, relationlineN and postlineN, are each joined with newlines into one string,
 * with their counts taken from relationlinec and postlinec. The two strings, together with the
 * insert position and the failure-check flag, fill the data model that the returned view model
 * wraps.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("addModelRelationLines")]
    internal sealed class AddModelRelationLines : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // @relationlinec — number of relation lines, default 200
            int relationLineCount = ConsumeIntAttribute(taskNode, "relationlinec") ?? 200;
            string relations = "";
            // A newline is added only once text exists. Absent lines before the first present one
            // therefore add nothing, but later absent lines still add a separator. For example,
            // with relationlinec=3 and only relationline0="a" present, the result is "a\n\n". The
            // post-regen loop below follows the same rule.
            for (int i = 0; i < relationLineCount; i++)
            {
                if (!string.IsNullOrEmpty(relations)) relations += "\n";
                relations += ConsumeStringAttribute(taskNode, "relationline" + i.ToString());
            }

            // @postlinec — number of post-regen relation lines, default 200
            int postLineCount = ConsumeIntAttribute(taskNode, "postlinec") ?? 200;
            string postRegenRelations = "";
            for (int i = 0; i < postLineCount; i++)
            {
                if (!string.IsNullOrEmpty(postRegenRelations)) postRegenRelations += "\n";
                postRegenRelations += ConsumeStringAttribute(taskNode, "postline" + i.ToString());
            }

            // The ?? operator binds tighter than ?:, so an absent onEnd counts as true and selects
            // End.
            return new ModelProcessor.Tasks.AddModelRelationsTask.AddModelRelationsTaskVM(
                new ModelProcessor.Tasks.AddModelRelationsTask.AddModelRelationsTaskDM()
                {
                    // @onEnd — AddAt: false = RelationAppendTo.Beginning, true = RelationAppendTo.End
                    AddAt = ConsumeBoolAttribute(taskNode, "onEnd") ?? true
                        ? ModelProcessor.Tasks.AddModelRelationsTask.RelationAppendTo.End : ModelProcessor.Tasks.AddModelRelationsTask.RelationAppendTo.Beginning,
                    // @ignoreFailure — DisableFailureCheck
                    DisableFailureCheck = ConsumeBoolAttribute(taskNode, "ignoreFailure") ?? false,
                    Relations = relations,
                    PostRegenRelations = postRegenRelations
                }
            );
        }
    }
}
