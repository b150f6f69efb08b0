using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;

using System.Xml;

namespace BraleNia.LegacyTasks
{
    [BraleNia.Converter.LegacyTask("replaceViewModelDisplay")]
    sealed class ReplaceViewModelDisplay : BraleNia.Converter.AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, BraleNia.Converter.TaskListConverter.Scope scope, BraleNia.Converter.AbsLegacyTask.TaskParams taskParameters, BraleNia.Converter.IChildrenConverter childrenConverter)
        {
            ModelProcessor.Tasks.ReplaceViewModelDisplay.ReplaceViewModelDisplayTaskDM viewModelDisplayTask = new ModelProcessor.Tasks.ReplaceViewModelDisplay.ReplaceViewModelDisplayTaskDM();
            // Legacy "from" codes 1 to 6 map to display styles; a missing attribute or any other
            // number becomes NoSave.
            viewModelDisplayTask.From = ConsumeIntAttribute(taskNode, "from") switch
            {
                1 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.WireframeDisplay,
                2 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.HLRDisplay,
                3 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.HiddenLindDisplay,
                4 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.NoHiddenDisplay,
                5 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.ShadedDisplay,
                6 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.Enhanceable,
                _ => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayFrom.NoSave,
            };
            // "to" accepts only codes 1 to 5, unlike "from", which also accepts 6; a missing
            // attribute or any other number, including 6, becomes NoDisplayChange.
            viewModelDisplayTask.To = ConsumeIntAttribute(taskNode, "to") switch
            {
                1 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.WireframeDisplay,
                2 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.HLRDisplay,
                3 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.HiddenLindDisplay,
                4 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.NoHiddenDisplay,
                5 => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.ShadedDisplay,
                _ => ModelProcessor.Tasks.ReplaceViewModelDisplay.ViewModelDisplayTo.NoDisplayChange,
            };

            return new ModelProcessor.Tasks.ReplaceViewModelDisplay.ReplaceViewModelDisplayTaskVM(viewModelDisplayTask);
        }
    }
}
