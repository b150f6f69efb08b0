/*
 * Converts a legacy "renameSimpRep" element into a rename task by gathering numbered
 * name_i/newname_i attribute pairs into old/new regex rows.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.RenameSimpRepTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls;
using System.Xml;

[LegacyTask("renameSimpRep")]
internal sealed class RenameSimpRep : AbsLegacyTask
{

	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		RenameSimpRepTaskDM dm = new();
		// The range is fixed at 0 to 199, so any pair numbered beyond that is lost in conversion.
		for (int i = 0; i < 200; i++)
		{
			DataGridPresets.RegexValueTuple row = new()
			{
				First = ConsumeRegexValueAttribute(taskNode, $"name_{i}") ?? new(),
				Second = ConsumeRegexValueAttribute(taskNode, $"newname_{i}") ?? new(),
			};
			// Only rows with a non-empty old name are kept; a lone newname_i is discarded.
			if (!row.First.IsEmpty())
			{
				dm.Names.Add(row);
			}
		}
		return new RenameSimpRepTaskVM(dm);
	}

}
