/*
 * Converts a legacy "renameLayer" element into a rename-layer task from numbered namef_i/namet_i
 * pairs plus one flag for an already existing target layer.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.RenameLayerTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls;
using System.Xml;

[LegacyTask("renameLayer")]
internal sealed class RenameLayer : AbsLegacyTask
{

	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		RenameLayerTaskDM dm = new();
		// Indices 0 to 199 are probed, so a pair numbered 200 or above is not carried over.
		for (int i = 0; i < 200; i++)
		{
			DataGridPresets.RegexValueTuple row = new()
			{
				First = ConsumeRegexValueAttribute(taskNode, $"namef_{i}") ?? new(),
				Second = ConsumeRegexValueAttribute(taskNode, $"namet_{i}") ?? new(),
			};
			// A row with an empty from-name is skipped, whatever its to-name holds.
			if (!row.First.IsEmpty())
			{
				dm.Names.Add(row);
			}
		}
		// The ifLayExists flag becomes CopyElements and is false when the helper yields null.
		dm.CopyElements = ConsumeBoolAttribute(taskNode, "ifLayExists") ?? false;
		return new RenameLayerTaskVM(dm);
	}

}
