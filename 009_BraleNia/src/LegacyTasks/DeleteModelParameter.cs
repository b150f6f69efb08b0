using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteParameterTask;
using ModelProcessor.Tasks.EditParameterTask;
using ModelProcessor.Tasks.ReportParameterTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteModelParameter task to the new DeleteParameterTask.
/// </summary>
[LegacyTask("deleteModelParameter")]
internal sealed class DeleteModelParameter : AbsLegacyTask
{
    /// <summary>
    /// Unlike deleteKEParameter, this conversion also maps oiFamtab onto DeleteOnlyInFamilyTable.
    /// </summary>
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        DeleteParameterTaskDM dm = new();

        // legacy: name_0..199
        for (int i = 0; i < 200; i++)
        {
            ModelProcessorControls.DataClasses.RegexValue? name = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i);
            // Each name is wrapped in a parameter entry; gaps in the numbering are skipped.
            if (name is not null)
                dm.Parameters.Add(new ParameterNameDM() { Name = name });
        }

        // legacy: forInstances
        dm.DeleteFromGeneric = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "forInstances") ?? false;
        // legacy: oiFamtab (delete only in family table)
        dm.DeleteOnlyInFamilyTable = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "oiFamtab") ?? false;
        // legacy: searchin (1 = parameters, otherwise relations) has no counterpart: it stays on
        // the node and is reported as unmatched. The names are matched as parameter names.
        dm.SearchIn = SearchIn.Name;

        return new DeleteParameterTaskVM(dm);
    }
}
