/*
 * Converts a legacy "replaceMaterial" element into a replace-material task made of from/to
 * material rows and a material path.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReplaceMaterialTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls;
using System.Xml;

[LegacyTask("replaceMaterial")]
internal sealed class ReplaceMaterial : AbsLegacyTask
{

	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		ReplaceMaterialTaskDM dm = new();
		// The number of rows to probe comes from rowcount and defaults to 100; rowcount=2 reads
		// only namef_0/namet_0 and namef_1/namet_1.
		int rowCount = ConsumeIntAttribute(taskNode, "rowcount") ?? 100;
		for (int i = 0; i < rowCount; i++)
		{
			DataGridPresets.RegexValueTuple row = new()
			{
				First = ConsumeRegexValueAttribute(taskNode, $"namef_{i}") ?? new(),
				Second = ConsumeRegexValueAttribute(taskNode, $"namet_{i}") ?? new(),
			};
			// Rows with an empty from-name are skipped.
			if (!row.First.IsEmpty())
			{
				dm.Materials.Add(row);
			}
		}

		// The path defaults to an empty string when the helper yields null.
		dm.MaterialPath = ConsumeStringAttribute(taskNode, "path") ?? "";
		return new ReplaceMaterialTaskVM(dm);
	}

}
