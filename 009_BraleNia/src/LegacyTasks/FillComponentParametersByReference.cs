/*
 * Converts a legacy "fillComponentParametersByReference" element into its task view model by
 * copying the "name" and "rule" attributes into ParameterName and Rule. Either attribute becomes
 * an empty string when missing. No other attributes are read, and no validation is applied here.
 */
using BraleNia.Converter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.FillComponentParametersByReferenceTask;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("fillComponentParametersByReference")]
sealed class FillComponentParametersByReference : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        XmlElement taskNode,
        AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList,
        TaskListConverter.Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter
    )
    {
        return new FillComponentParametersByReferenceTaskVM(
            new FillComponentParametersByReferenceTaskDM()
            {
                ParameterName = ConsumeStringAttribute(taskNode, "name") ?? "",
                Rule = ConsumeStringAttribute(taskNode, "rule") ?? "",
            }
        );
    }
}
