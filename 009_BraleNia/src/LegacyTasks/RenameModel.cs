/*
 * Converts a legacy "renameModel" element into a rename-model task, reading as many
 * name_i/newname_i pairs as the element's own count says, plus a session-only flag.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.RenameModelTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls;
using System.Xml;

[LegacyTask("renameModel")]
internal sealed class RenameModel : AbsLegacyTask
{

	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		RenameModelTaskDM dm = new()
		{
			OnlyInSession = ConsumeBoolAttribute(taskNode, "onlyInSession") ?? false,
		};
		// The count defaults to 100 when absent; namec=3 reads only indices 0, 1 and 2, and a
		// count of 0 or below yields no rows.
		int namec = ConsumeIntAttribute(taskNode, "namec") ?? 100;
		for (int i = 0; i < namec; i++)
		{
			DataGridPresets.RegexValueTuple row = new()
			{
				First = ConsumeRegexValueAttribute(taskNode, $"name_{i}") ?? new(),
				Second = ConsumeRegexValueAttribute(taskNode, $"newname_{i}") ?? new(),
			};
			// Pairs with an empty old name are not added to Names.
			if (!row.First.IsEmpty())
			{
				dm.Names.Add(row);
			}
		}
		return new RenameModelTaskVM(dm);
	}

}
