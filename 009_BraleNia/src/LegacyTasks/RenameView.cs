/*
 * Converts a legacy "renameView" element into a view-renamer task holding a regex for the view to
 * match and a plain new name.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ModelViews.ViewRenamer;
using ModelProcessor.Tasks.TaskGroup;
using System.Xml;

[LegacyTask("renameView")]
internal sealed class RenameView : AbsLegacyTask
{

	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		// The regex falls back to one built from an empty string, and the new name to an empty
		// string, so neither is null.
		ViewRenamerTaskDM dm = new()
		{
			Name = ConsumeRegexValueAttribute(taskNode, "view") ?? new(""),
			NewName = ConsumeStringAttribute(taskNode, "new_name") ?? ""
		};
		return new ViewRenamerTaskVM(dm);
	}

}
