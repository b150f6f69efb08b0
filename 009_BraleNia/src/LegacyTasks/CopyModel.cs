/*
 * Converts a legacy copyModel element into a copy-model task. The task holds pairs of source and
 * new name patterns, read from name_i and newname_i for each i below namec, which defaults to 100.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("copyModel")]
    internal sealed class CopyModel : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            ModelProcessor.Tasks.CopyModelTask.CopyModelTaskDM dm = new();

            int count = ConsumeIntAttribute(taskNode, "namec") ?? 100;

            for (int i = 0; i < count; i++)
            {
                // Both patterns are read before the check, and a missing attribute becomes an
                // empty RegexValue.
                RegexValueTuple entry = new()
                {
                    First = ConsumeRegexValueAttribute(taskNode, "name_" + i.ToString()) ?? new RegexValue(),
                    Second = ConsumeRegexValueAttribute(taskNode, "newname_" + i.ToString()) ?? new RegexValue()
                };

                // Only an empty source name drops the pair. An empty new name is kept, so a row
                // with name_0="a" and no newname_0 still yields an entry.
                if (!entry.First.IsEmpty())
                    dm.Names.Add(entry);
            }

            return new ModelProcessor.Tasks.CopyModelTask.CopyModelTaskVM(dm);
        }
    }
}
