/*
 * Turns a legacy setLayerState XML element into a layer-state task view model whose data model
 * holds only a state name.
 */
namespace BraleNia.LegacyTasks;

using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetLayerStateTask;
using ModelProcessor.Tasks.TaskGroup;

[LegacyTask("setLayerState")]
sealed class SetLayerState: AbsLegacyTask
{
    /// <summary>
    /// The statename attribute becomes Name; when it is absent, Name falls back to a parameterless
    /// new() of its value type.
    /// </summary>
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        => new SetLayerStateTaskVM(
            new SetLayerStateTaskDM
            {
                Name = ConsumeRegexValueAttribute(taskNode, "statename") ?? new()
            });
}
