/*
 * Converts a legacy replaceViewModelDisplay XML element into a ReplaceViewModelDisplayTaskDM and
 * returns it wrapped in a ReplaceViewModelDisplayTaskVM. Two integer attributes, "from" and "to",
 * become the task's source and target display values. The two switches use separate enum types, so
 * their fallbacks differ: From falls back to All and To falls back to Default.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;

using System.Xml;

namespace BraleNia.LegacyTasks
{
    [BraleNia.Converter.LegacyTask("replaceViewModelDisplay")]
    sealed class ReplaceViewModelDisplay : BraleNia.Converter.AbsLegacyTask
    {
        /// <summary>
        /// Only taskNode is used here; the parent, task list, scope, parameters and children
        /// converter are not consulted, so the result does not depend on where the element sits in
        /// the list.
        /// </summary>
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, BraleNia.Converter.TaskListConverter.Scope scope, BraleNia.Converter.AbsLegacyTask.TaskParams taskParameters, BraleNia.Converter.IChildrenConverter childrenConverter)
        {
            // Both display properties are always overwritten after construction, so neither keeps
            // its constructor default.
            ModelProcessor.Tasks.ReplaceViewModelDisplay.ReplaceViewModelDisplayTaskDM viewModelDisplayTask = new ModelProcessor.Tasks.ReplaceViewModelDisplay.ReplaceViewModelDisplayTaskDM();
            // Legacy "from" codes 1 to 6 map to display styles; a missing attribute or any other
            // number becomes All.
            viewModelDisplayTask.From = ConsumeIntAttribute(taskNode, "from") switch
            {
                1 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.Wireframe,
                2 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.NoHidden,
                3 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.HiddenLine,
                4 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.NoHidden,
                5 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.Shaded,
                6 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.FollowEnvironment,
                _ => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.All,
            };
            // "to" accepts only codes 1 to 5, unlike "from", which also accepts 6; a missing
            // attribute or any other number, including 6, becomes Default.
            viewModelDisplayTask.To = ConsumeIntAttribute(taskNode, "to") switch
            {
                1 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.Wireframe,
                2 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.NoHidden,
                3 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.HiddenLine,
                4 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.NoHidden,
                5 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.Shaded,
                _ => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.Default,
            };

            // For example, from="5" with to="6" gives From Shaded and To Default.
            return new ModelProcessor.Tasks.ReplaceViewModelDisplay.ReplaceViewModelDisplayTaskVM(viewModelDisplayTask);
        }
    }
}
