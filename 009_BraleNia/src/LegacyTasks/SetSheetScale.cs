/*
 * Converts a legacy setSheetScale XML element into a task that sets the current sheet scale from a
 * text value.
 */
namespace BraleNia.LegacyTasks;

using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetCurrentSheetScale;
using ModelProcessor.Tasks.TaskGroup;

[LegacyTask("setSheetScale")]
sealed class SetSheetScale: AbsLegacyTask
{
    /// <summary>
    /// The scale attribute stays plain text and is not parsed as a number here; a missing attribute
    /// gives an empty string.
    /// </summary>
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        => new SetCurrentSheetScaleTaskVM(
            new SetCurrentSheetScaleTaskDM
            {
                Scale = ConsumeStringAttribute(taskNode, "scale")?.AsSpan().ToString() ?? "",
            });
}
