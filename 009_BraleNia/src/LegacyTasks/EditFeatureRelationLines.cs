/*
 * Turns a legacy editFeatureRelationLines XML element into an EditFeatureRelationsTaskVM by
 * consuming its attributes into a new EditFeatureRelationsTaskDM. Features are picked by a name
 * regex held in an AllFeatureFilterDM. The numbered addText and editline attributes are read up to
 * their count attributes, and each non-empty editline regex is paired with one replacement pattern
 * built from replWord and through.
 */
using BraleNia.Converter;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.FeatureFilters;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.Filters;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditFeatureRelationsTask;
using ModelProcessor.Tasks.EditModelRelationsTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    /// <summary>
    /// Converter for "EditFeatureRelationLines" legacy tasks.
    /// </summary>
    [LegacyTask("editFeatureRelationLines")]
    internal sealed class EditFeatureRelationLines : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            var filter = new AllFeatureFilterDM();
            filter.AddChild(new NameFeatureFilterDM
            {
                MatchName = ConsumeRegexValueAttribute(taskNode, "featname") ?? new RegexValue()
            });
            var taskDM = new EditFeatureRelationsTaskDM
            {
                FeatureFilter = filter,
                DisableFailureCheck = ConsumeBoolAttribute(taskNode, "ignoreFailure") ?? false
            };

            // A missing location counts as 1 and gives Above; any other number, such as 0 or 2,
            // gives Below.
            taskDM.AddRelationsLocation = (ConsumeIntAttribute(taskNode, "location") ?? 1) == 1
                ? AddRelationLocation.Above
                : AddRelationLocation.Below;
            taskDM.AddLineMatch = ConsumeRegexValueAttribute(taskNode, "locline") ?? new RegexValue();
            string addStr = "";
            int addTextC = ConsumeIntAttribute(taskNode, "addTextc") ?? 0;
            // Joins addText0 up to addText(n-1) with newlines, e.g. addTextc 2 with A and B gives
            // "A\nB". A newline goes in only once some text exists, so empty leading entries add
            // no blank line.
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
            // replWord and through are read once and shared by every edit-line pair below.
            string replacement = ConsumeStringAttribute(taskNode, "replWord") ?? "";
            string through = ConsumeStringAttribute(taskNode, "through") ?? "";
            for (int i = 0; i < editLineC; i++)
            {
                var regexValue = ConsumeRegexValueAttribute(taskNode, "editline" + i) ?? new RegexValue();
                // Empty editline regexes are dropped, so editlinec 3 with one empty entry yields
                // two pairs.
                if (!regexValue.IsEmpty())
                {
                    // With replWord X and through Y, each pair's replacement is the literal
                    // $$repl$X$Y$@line@$$.
                    taskDM.FindReplaceValues.Add(new RegexValueTuple
                    {
                        First = regexValue,
                        Second = new RegexValue("$$repl$" + replacement + '$' + through + "$@line@$$")
                    });
                }
            }

            return new EditFeatureRelationsTaskVM(taskDM);
        }
    }
}
