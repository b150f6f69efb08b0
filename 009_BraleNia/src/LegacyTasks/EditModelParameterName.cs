/*
 * Converts a legacy editModelParameterName element into a RenameParameterTaskVM that holds exactly
 * one rename operation built from the name and value attributes.
 */
using BraleNia.Converter;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditParameterTask;
using ModelProcessor.Tasks.RenameParameterTask;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    /// <summary>
    /// Converter for "EditModelParameterName" legacy tasks.
    /// </summary>
    [LegacyTask("editModelParameterName")]
    internal sealed class EditModelParameterName : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            var taskDM = new RenameParameterTaskDM();

            // name is a regex matched against parameter names, while value is the plain new name;
            // both default to empty when missing.
            var op = new ParameterRenameOpDM
            {
                // searchin (everything or generic parameters only) has no counterpart: it stays on
                // the node and is reported as unmatched.
                SearchIn = SearchIn.Name,
                Name = ConsumeRegexValueAttribute(taskNode, "name") ?? new RegexValue(""),
                NewName = ConsumeStringAttribute(taskNode, "value") ?? "",
            };
            // The task takes a list of operations, but a legacy node supplies only this one.
            taskDM.RenameOps.Add(op);
            // forInstances is read only to take it off the node, and its value is discarded.
            ConsumeBoolAttribute(taskNode, "forInstances");

            return new RenameParameterTaskVM(taskDM);
        }
    }
}
