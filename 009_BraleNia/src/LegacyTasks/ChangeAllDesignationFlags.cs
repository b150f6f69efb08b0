/*
 * Converts a legacy changeAllDesignationFlags element into a change-all-designation-flags task.
 * The target state is read from statename as a bool, and the generic-change flag comes from
 * forInstances.
 */
using ModelProcessor.Tasks.ChangeAllDesignationFlagsTask;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("changeAllDesignationFlags")]
    internal sealed class ChangeAllDesignationFlags : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // An absent or false statename selects RemoveAllDesignation, so only an explicit true
            // yields SetAllDesignated. Here forInstances feeds ChangeGeneric, whereas in the
            // addModelParameter conversion the same attribute name feeds AddToFamilyTable.
            ChangeAllDesignationFlagsTaskDM dm = new()
            {
                // @statename — true = Designated (SetDesignationFlagTo.SetAllDesignated), false = Undesignated
                SetTo = (ConsumeBoolAttribute(taskNode, "statename") ?? false)
                    ? ModelProcessor.Tasks.ChangeAllDesignationFlagsTask.SetDesignationFlagTo.SetAllDesignated
                    : ModelProcessor.Tasks.ChangeAllDesignationFlagsTask.SetDesignationFlagTo.RemoveAllDesignation,
                // @forInstances — ChangeGeneric bool
                ChangeGeneric = ConsumeBoolAttribute(taskNode, "forInstances") ?? false,
            };
            return new ChangeAllDesignationFlagsTaskVM(dm);
        }
    }
}
