/*
 * Converts the setCurrentDrawingModel task element into a task whose model is built from the value
 * attribute, or from an empty string when that attribute is missing.
 */
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetCurrentDrawingModel;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

[LegacyTask("setCurrentDrawingModel")]
internal sealed class SetCurrentDrawingModel : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, TaskGroup.AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        return new SetCurrentDrawingModelTaskVM(new SetCurrentDrawingModelTaskDM
        {
            Model = new(ConsumeStringAttribute(taskNode, "value") ?? "")
        });
    }
}
