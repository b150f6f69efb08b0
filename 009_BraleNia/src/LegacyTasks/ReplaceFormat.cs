namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReplaceFormatTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls;
using ModelProcessorControls.DataClasses;
using System.Xml;

/// <summary>
/// Converts a legacy "replaceFormat" entry with frame folder, selection mode, sheet flag and
/// replacement rows.
/// </summary>
[LegacyTask("replaceFormat")]
internal sealed class ReplaceFormat : AbsLegacyTask
{
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		ReplaceFormatTaskDM dm = new()
		{
			FrameFolder = taskNode.ConsumeStringAttribute("path") ?? ""
		};
		// A missing attribute counts as "1" and gives single selection; any other value gives
		// multi selection.
		if ((taskNode.ConsumeStringAttribute("multiModelsSel") ?? "1") == "1")
		{
			dm.MultiModelSelection = ReplaceFormatMultiModelSelection.SingleSelection;
		}
		else
		{
			dm.MultiModelSelection = ReplaceFormatMultiModelSelection.MultiSelection;
		}
		dm.OnlyOnCurrentSheet = taskNode.ConsumeBoolAttribute("onlyCurrentSheet") ?? false;
		// Reads triples namef_/namet_/tab_ for indices 0 to 199.
		for (int i = 0; i < 200; i++)
		{
			DataGridPresets.RegexValueTriple row = new()
			{
				First = taskNode.ConsumeRegexValueAttribute($"namef_{i}") ?? new(),
				Second = taskNode.ConsumeRegexValueAttribute($"namet_{i}") ?? new(),
				Third = taskNode.ConsumeRegexValueAttribute($"tab_{i}") ?? new()
			};
			// A triple is kept only when its first value is non-empty, whatever the other two
			// hold.
			if (!row.First.IsEmpty())
			{
				dm.Replacements.Add(row);
			}
		}

		return new ReplaceFormatTaskVM(dm);
	}
}
