/*
 * Converts a legacy clearAllWindows element into a close-all-open-windows task. Its only setting,
 * EraseUndisplayedModels, comes from eraseUndisplayedModels and stays on unless the element sets
 * it to false.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("clearAllWindows")]
    internal sealed class ClearAllWindows : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // The data model is built inline and passed straight to the view model, which is
            // returned as the converted node.
            return new ModelProcessor.Tasks.CloseAllOpenWindowsTask.CloseAllOpenWindowsTaskVM(
                new ModelProcessor.Tasks.CloseAllOpenWindowsTask.CloseAllOpenWindowsTaskDM()
                {
                    // @eraseUndisplayedModels — EraseUndisplayedModels bool, default true
                    EraseUndisplayedModels = ConsumeBoolAttribute(taskNode, "eraseUndisplayedModels") ?? true
                }
            );
        }
    }
}
