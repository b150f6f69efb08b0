using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteFeatureParameterTask;
using ModelProcessor.Tasks.EditParameterTask;
using ModelProcessor.Tasks.ReportParameterTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteKEParameter task to the new DeleteFeatureParameterTask.
/// </summary>
[LegacyTask("deleteKEParameter")]
internal sealed class DeleteKEParameter : AbsLegacyTask
{
    /// <summary>
    /// Parameter names come from name_0 to name_199; attributes past 199 are never read.
    /// </summary>
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        DeleteFeatureParameterTaskDM dm = new();

        // legacy: name_0..199
        for (int i = 0; i < 200; i++)
        {
            ModelProcessorControls.DataClasses.RegexValue? name = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i);
            // Missing indexes are skipped, so gaps in the legacy numbering leave no empty entries.
            if (name is not null)
                dm.Parameters.Add(new ParameterNameDM() { Name = name });
        }

        // legacy: forInstances
        dm.DeleteFromGeneric = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "forInstances") ?? false;
        // legacy: searchin (1 = parameters, otherwise relations) has no counterpart: it stays on
        // the node and is reported as unmatched. The names are matched as parameter names.
        dm.SearchIn = SearchIn.Name;

        return new DeleteFeatureParameterTaskVM(dm);
    }
}
