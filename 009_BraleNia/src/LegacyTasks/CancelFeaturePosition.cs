/*
 * Converts a legacy cancelFeaturePosition element into a cancel-feature-insert-position task. The
 * element carries no settings: no attribute is read, and the data model is created with its
 * defaults and wrapped directly in the view model.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("cancelFeaturePosition")]
    internal sealed class CancelFeaturePosition : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            return new ModelProcessor.Tasks.CancelFeatureInsertPositionTask.CancelFeatureInsertPositionTaskVM(
                new ModelProcessor.Tasks.CancelFeatureInsertPositionTask.CancelFeatureInsertPositionTaskDM()
            );
        }
    }
}
