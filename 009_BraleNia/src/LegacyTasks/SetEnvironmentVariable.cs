/*
 * Converts the setEnvironmentVariable task element into a task that holds a variable name and
 * value, read from the name and value attributes; each defaults to an empty string when missing.
 */
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetEnvironmentVariableTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

[LegacyTask("setEnvironmentVariable")]
internal sealed class SetEnvironmentVariable : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, TaskGroup.AbsTaskGroupVM newParent,  MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        return new SetEnvironmentVariableTaskVM(new SetEnvironmentVariableTaskDM()
        {
            VariableName = ConsumeStringAttribute(taskNode, "name") ?? "",
            VariableValue = ConsumeStringAttribute(taskNode, "value") ?? ""
        });
    }
}
