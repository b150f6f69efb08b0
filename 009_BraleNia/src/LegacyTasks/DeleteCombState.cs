/*
 * Converts a legacy deleteCombState element into a delete-combined-state task whose name list is
 * collected from name_0 to name_199.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("deleteCombState")]
    internal sealed class DeleteCombState : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            ModelProcessor.Tasks.DeleteCombinedStateTask.DeleteCombinedStateTaskDM dm = new();

            // @name_{i} — loop up to 200 entries
            for (int i = 0; i < 200; i++)
            {
                // Only a null result is skipped. A returned pattern is added as is, without an
                // emptiness check, and gaps in the numbering are allowed.
                RegexValue? name = ConsumeRegexValueAttribute(taskNode, "name_" + i.ToString());
                if (name == null) continue;
                dm.Names.Add(name);
            }

            return new ModelProcessor.Tasks.DeleteCombinedStateTask.DeleteCombinedStateTaskVM(dm);
        }
    }
}
