/*
 * Converts a legacy eraseUndisplayedModels element into an EraseUndisplayedModelsTaskVM that wraps
 * a newly created EraseUndisplayedModelsTaskDM.
 */
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EraseUndisplayedModelsTask;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    /// <summary>
    /// Converter for "EraseUndisplayedModels" legacy tasks.
    /// </summary>
    [LegacyTask("eraseUndisplayedModels")]
    internal sealed class EraseUndisplayedModels : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // Nothing is read from taskNode, so the result is the same for every node of this
            // type, with the DM left at its defaults.
            return new EraseUndisplayedModelsTaskVM(new EraseUndisplayedModelsTaskDM());
        }
    }
}
