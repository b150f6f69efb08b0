/*
 * Converts a legacy embedModels element into an EmbedModelTaskVM built on a default
 * EmbedModelTaskDM.
 */
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EmbedModelTask;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    /// <summary>
    /// Converter for "EmbedModels" legacy tasks.
    /// </summary>
    [LegacyTask("embedModels")]
    internal sealed class EmbedModels : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // No attribute is consumed, so the new task carries only the DM's default settings,
            // whatever the XML node holds.
            return new EmbedModelTaskVM(new EmbedModelTaskDM());
        }
    }
}
