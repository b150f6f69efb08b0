/*
 * Maps a legacy showUnbendFeatures element to a show-unbend-features task built from default data.
 * It reads no attributes from taskNode, and the task is returned rather than attached.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ShowUnbendFeaturesTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("showUnbendFeatures")]
internal sealed class ShowUnbendFeatures : AbsLegacyTask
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
        return new ShowUnbendFeaturesTaskVM(new ShowUnbendFeaturesTaskDM());
    }
}
