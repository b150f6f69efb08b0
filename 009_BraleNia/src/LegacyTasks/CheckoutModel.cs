/*
 * Converts a legacy checkoutModel element into a check-out task whose instance level comes from
 * the integer instance_level attribute.
 */
using ModelProcessor.Tasks.CheckoutModelTask;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("checkoutModel")]
    internal sealed class CheckoutModel : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            CheckoutModelTaskDM dm = new();
            // @instance_level: value 0 = OwnModelOnly, anything else = FamilyInstances
            int? instanceLevel = ConsumeIntAttribute(taskNode, "instance_level");
            // Only an explicit 0 gives None. An absent attribute or any other number, such as 3,
            // gives All, so leaving the attribute out selects All.
            dm.InstanceLevel = (instanceLevel.HasValue && instanceLevel.Value == 0)
                ? CheckoutModelInstanceLevel.None
                : CheckoutModelInstanceLevel.All;
            return new CheckoutModelTaskVM(dm);
        }
    }
}
