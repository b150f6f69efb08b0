/*
 * Converts the setDTL task element into a model-options task whose DtlFile comes from the view
 * attribute, with an empty string when that attribute is missing.
 */
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetModelOptionsDtlTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

[LegacyTask("setDTL")]
internal sealed class SetDTL : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, TaskGroup.AbsTaskGroupVM newParent,  MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        return new SetModelOptionsDtlVM(new SetModelOptionsDtlDM
        {
            DtlFile = ConsumeStringAttribute(taskNode, "view") ?? ""
        });
    }
}
