/*
 * Maps a legacy setWorkingDirectory element to a working-directory task whose directory comes from
 * the path attribute, or an empty string when it is absent. The task is returned rather than
 * attached here.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetWorkingDirectoryTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("setWorkingDirectory")]
internal sealed class SetWorkingDirectory : AbsLegacyTask
{
    protected override AbsTaskNodeVM? ConvertTask(
        XmlElement taskNode,
        AbsTaskGroupVM newParent,
        MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter
    )
    {
        return new SetWorkingDirectoryTaskVM(new SetWorkingDirectoryTaskDM
        {
            WorkingDir = ConsumeStringAttribute(taskNode, "path") ?? "",
        });
    }
}
