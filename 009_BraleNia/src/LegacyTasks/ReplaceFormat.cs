/*
 * Converts a legacy "replaceFormat" element into a replace-format task: a frame folder path, a
 * choice of which models to act on, a current-sheet flag and a list of replacement rows. Each row
 * is a triple built from the numbered namef_i, namet_i and tab_i attributes.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReplaceFormatTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls;
using ModelProcessorControls.DataClasses;
using System.Xml;

[LegacyTask("replaceFormat")]
internal sealed class ReplaceFormat : AbsLegacyTask
{
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		ReplaceFormatTaskDM dm = new()
		{
			FrameFolder = ConsumeStringAttribute(taskNode, "path") ?? ""
		};
		// The match is an exact string compare: an absent attribute or "1" selects ActiveModel,
		// and any other text, such as "0" or "true", selects SelectedByFrame.
		if ((ConsumeStringAttribute(taskNode, "multiModelsSel") ?? "1") == "1")
		{
			dm.MultiModelSelection = ReplaceFormatMultiModelSelection.ActiveModel;
		}
		else
		{
			dm.MultiModelSelection = ReplaceFormatMultiModelSelection.SelectedByFrame;
		}
		dm.OnlyOnCurrentSheet = ConsumeBoolAttribute(taskNode, "onlyCurrentSheet") ?? false;
		// Indices 0 to 199 are read; tab_i fills the third column and defaults to an empty regex
		// value.
		for (int i = 0; i < 200; i++)
		{
			DataGridPresets.RegexValueTriple row = new()
			{
				First = ConsumeRegexValueAttribute(taskNode, $"namef_{i}") ?? new(),
				Second = ConsumeRegexValueAttribute(taskNode, $"namet_{i}") ?? new(),
				Third = ConsumeRegexValueAttribute(taskNode, $"tab_{i}") ?? new()
			};
			// A triple is kept only when its first column is non-empty, so tab_i alone never makes
			// a row.
			if (!row.First.IsEmpty())
			{
				dm.Replacements.Add(row);
			}
		}

		return new ReplaceFormatTaskVM(dm);
	}
}
