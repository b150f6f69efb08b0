/*
 * Converts a legacy editModelRelationLines element into an EditModelRelationsTaskVM by consuming
 * its attributes into an EditModelRelationsTaskDM. The rel and postrel flags decide which relation
 * sets are edited. The numbered addText and editline attributes are read up to their count
 * attributes, and each non-empty editline regex gets a replacement pattern built from replWord and
 * through.
 */
using BraleNia.Converter;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Filters.SolidRelationExistsFilter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditModelRelationsTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    /// <summary>
    /// Converter for "EditModelRelationLines" legacy tasks.
    /// </summary>
    [LegacyTask("editModelRelationLines")]
    internal sealed class EditModelRelationLines : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // For EditIn, rel false gives post-regeneration relations only, and postrel is then
            // not read. Otherwise postrel false gives plain relations, and postrel true or missing
            // gives both. A missing location gives Above, and any other value gives Below.
            var taskDM = new EditModelRelationsTaskDM
            {
                DisableFailureCheck = ConsumeBoolAttribute(taskNode, "ignoreFailure") ?? false,
                EditIn = ConsumeBoolAttribute(taskNode, "rel") == false
                    ? SolidRelationExistsFilterSearchIn.PostRegenRelations
                    : ConsumeBoolAttribute(taskNode, "postrel") != false
                      ? SolidRelationExistsFilterSearchIn.RelationsAndPostRegenRelations
                      : SolidRelationExistsFilterSearchIn.Relations,
                AddRelationsLocation = (ConsumeIntAttribute(taskNode, "location") ?? 1) == 1
                    ? AddRelationLocation.Above
                    : AddRelationLocation.Below,
                AddLineMatch = ConsumeRegexValueAttribute(taskNode, "locline") ?? new RegexValue()
            };
            string addStr = "";
            int addTextC = ConsumeIntAttribute(taskNode, "addTextc") ?? 0;
            // addText0 onward are joined with newlines, e.g. A and B give "A\nB"; a newline goes
            // in only after some text exists.
            for (int i = 0; i < addTextC; i++)
            {
                if (!string.IsNullOrEmpty(addStr))
                {
                    addStr += '\n';
                }
                addStr += ConsumeStringAttribute(taskNode, "addText" + i);
            }
            taskDM.AddRelations = addStr;
            int editLineC = ConsumeIntAttribute(taskNode, "editlinec") ?? 0;
            string replacement = ConsumeStringAttribute(taskNode, "replWord") ?? "";
            string through = ConsumeStringAttribute(taskNode, "through") ?? "";
            // Empty editline regexes are skipped. Every kept one shares the same replacement, e.g.
            // replWord X and through Y give $$repl$X$Y$@line@$$.
            for (int i = 0; i < editLineC; i++)
            {
                var regexValue = ConsumeRegexValueAttribute(taskNode, "editline" + i) ?? new RegexValue();
                if (!regexValue.IsEmpty())
                {
                    taskDM.FindReplaceValues.Add(new RegexValueTuple
                    {
                        First = regexValue,
                        Second = new RegexValue("$$repl$" + replacement + '$' + through + "$@line@$$")
                    });
                }
            }

            return new EditModelRelationsTaskVM(taskDM);
        }
    }
}
