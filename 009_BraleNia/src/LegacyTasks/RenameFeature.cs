/*
 * Converts a legacy "renameFeature" element into a rename-feature task by collecting numbered
 * name_i/newname_i attribute pairs into rows that each hold an old and a new regex value.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.RenameFeatureTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls;
using System.Xml;

[LegacyTask("renameFeature")]
internal sealed class RenameFeature : AbsLegacyTask
{

	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		RenameFeatureTaskDM dm = new();
		// Only indices 0 to 199 are probed, so pairs numbered 200 or above are never read; gaps
		// are harmless, and name_3 plus name_7 alone give two rows.
		for (int i = 0; i < 200; i++)
		{
			DataGridPresets.RegexValueTuple row = new()
			{
				First = ConsumeRegexValueAttribute(taskNode, $"name_{i}") ?? new(),
				Second = ConsumeRegexValueAttribute(taskNode, $"newname_{i}") ?? new(),
			};
			// A row whose old name is empty is dropped, even if a new name was given.
			if (!row.First.IsEmpty())
			{
				dm.Names.Add(row);
			}
		}
		return new RenameFeatureTaskVM(dm);
	}

}
