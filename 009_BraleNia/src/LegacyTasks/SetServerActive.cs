/*
 * Converts a legacy setServerActive XML element into a task that makes a named server active.
 */
namespace BraleNia.LegacyTasks;

using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetServerActiveTask;
using ModelProcessor.Tasks.TaskGroup;

[LegacyTask("setServerActive")]
sealed class SetServerActive: AbsLegacyTask
{
    /// <summary>
    /// The name attribute supplies Server; when it is absent, the value is built from an empty
    /// string, unlike the parameterless new() fallback in SetLayerState.
    /// </summary>
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        => new SetServerActiveTaskVM(
            new SetServerActiveTaskDM
            {
                Server = ConsumeRegexValueAttribute(taskNode, "name") ?? new("")
            });
}
