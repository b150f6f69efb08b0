/*
 * Converts a legacy writeToCreoLog task into a write-to-log task. Its message comes from the
 * message attribute, or is an empty string when that attribute yields null. No other attribute or
 * argument is used.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.WriteToModelProcessorLogTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("writeToCreoLog")]
internal sealed class WriteToCreoLog : AbsLegacyTask {
    protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        => new WriteToModelProcessorLogTaskVM(new WriteToModelProcessorLogTaskDM { Message = ConsumeStringAttribute(taskNode, "message") ?? "" });
}
