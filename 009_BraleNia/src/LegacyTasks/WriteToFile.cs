/*
 * Converts a legacy writeToFile task into a write-to-file task, taking the output file name from
 * the file attribute and the content from the text attribute. Each becomes an empty string when
 * its attribute yields null.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.WriteToFileTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("writeToFile")]
internal sealed class WriteToFile: AbsLegacyTask {
    protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        => new WriteToFileTaskVM(new WriteToFileTaskDM {
            OutFileName = ConsumeStringAttribute(taskNode, "file") ?? "",
            FileContent = ConsumeStringAttribute(taskNode, "text") ?? ""
        });
}
