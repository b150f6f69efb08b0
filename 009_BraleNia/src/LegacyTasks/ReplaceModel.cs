/*
 * Converts a legacy "replaceModel" element into a replace-model task from numbered
 * name_i/newname_i pairs and one flag for retrieving models with the same name.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReplaceModelTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls;
using System.Xml;

[LegacyTask("replaceModel")]
internal sealed class ReplaceModel : AbsLegacyTask
{

	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		ReplaceModelTaskDM dm = new();
		// The rsnsmtfni attribute sets RetrieveModelsWithSameName and is false when absent.
		dm.RetrieveModelsWithSameName = ConsumeBoolAttribute(taskNode, "rsnsmtfni") ?? false;
		// Pairs numbered 0 to 199 are probed, and anything numbered higher is ignored.
		for (int i = 0; i < 200; i++)
		{
			DataGridPresets.RegexValueTuple row = new()
			{
				First = ConsumeRegexValueAttribute(taskNode, $"name_{i}") ?? new(),
				Second = ConsumeRegexValueAttribute(taskNode, $"newname_{i}") ?? new(),
			};
			// Only rows with a non-empty old name reach Models.
			if (!row.First.IsEmpty())
			{
				dm.Models.Add(row);
			}
		}
		return new ReplaceModelTaskVM(dm);
	}

}
