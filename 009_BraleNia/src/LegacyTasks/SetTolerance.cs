/*
 * Converts a legacy setTolerance XML element into a tolerance task by turning one integer code
 * into a standard and, for the ISO codes, a tolerance class.
 */
namespace BraleNia.LegacyTasks;

using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetToleranceTask;
using ModelProcessor.Tasks.TaskGroup;

[LegacyTask("setTolerance")]
sealed class SetTolerance: AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        // The data model starts with its own defaults, and each switch branch overwrites only the
        // fields it writes.
        var dm = new SetToleranceTaskDM();
        // Codes 1 to 4 select an ISO class from Fine to VeryCoarse; a missing attribute or any
        // other number selects ASME and leaves the tolerance class at its default.
        switch(ConsumeIntAttribute(taskNode, "tol"))
        {
            // Each ISO branch sets both fields together; for example, tol=3 gives ISO_2017 with
            // Coarse.
            case 1: dm.ToleranceVersion = ToleranceVersion.ISO_2017;
                    dm.ToleranceClass = ToleranceClass.Fine;
                    break;

            case 2: dm.ToleranceVersion = ToleranceVersion.ISO_2017;
                    dm.ToleranceClass = ToleranceClass.Medium;
                    break;

            case 3: dm.ToleranceVersion = ToleranceVersion.ISO_2017;
                    dm.ToleranceClass = ToleranceClass.Coarse;
                    break;
            case 4: dm.ToleranceVersion = ToleranceVersion.ISO_2017;
                    dm.ToleranceClass = ToleranceClass.VeryCoarse;
                    break;

            // This branch also covers tol=0, negative numbers and values above 4, such as tol=5.
            default: dm.ToleranceVersion = ToleranceVersion.ASME14_5_2018;
                break;
        }

        return new SetToleranceTaskVM(dm);
    }
}
