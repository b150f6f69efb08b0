/*
 * Converts a legacy backupAction element into a backup-model task. The target path comes from the
 * folder attribute and is empty if that attribute is absent; the reset-path flag comes from
 * relocate.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("backupAction")]
    internal sealed class BackupAction : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // Only these two settings are taken from the element; no other attribute is read.
            return new ModelProcessor.Tasks.BackupModelTask.BackupModelTaskVM(
                new ModelProcessor.Tasks.BackupModelTask.BackupModelTaskDM()
                {
                    Path = ConsumeStringAttribute(taskNode, "folder") ?? "",
                    // @relocate — ResetPath bool, default true if absent
                    ResetPath = ConsumeBoolAttribute(taskNode, "relocate") ?? true
                }
            );
        }
    }
}
