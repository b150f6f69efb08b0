/*
 * Rebuilds a legacy relation-lines element as an add-feature-relations task. The task's relations
 * text is the numbered relation lines joined by newlines, and it applies only to features whose
 * name matches the featname regex.
 */
using BraleNia.Converter;
using System.Xml;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.AddFeatureRelationsTask;
using ModelProcessor.Filters;

namespace BraleNia.LegacyTasks
{
	[LegacyTask("addFeatureRelationLines")]
	internal sealed class AddFeatureRelationLines : AbsLegacyTask
	{
		protected override AbsTaskNodeVM ConvertTask(System.Xml.XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
		{
			string keywords = "";
			// relationlinec gives the count of numbered attributes relationline0 to
			// relationline(n-1). For example, a count of 2 reads relationline0 and relationline1,
			// while a missing count reads none and leaves the text empty.
			int pCount = ConsumeIntAttribute(taskNode, "relationlinec") ?? 0;
			for (int p = 0; p < pCount; p++)
			{
				// A separator is added only once text exists, so lines "a" and "b" give "a\nb". An
				// empty first line adds nothing, while an empty later line leaves a blank line.
				if (!string.IsNullOrEmpty(keywords))
					keywords += '\n';
				keywords += ConsumeStringAttribute(taskNode, "relationline" + p);
			}

			ModelProcessor.FeatureFilters.ComplexFeatureFilters.AllFeatureFilterDM featureFilter = new ModelProcessor.FeatureFilters.ComplexFeatureFilters.AllFeatureFilterDM();
			// The name filter is the only child of the all-features filter.
			featureFilter.AddChild(new ModelProcessor.FeatureFilters.NameFeatureFilter.NameFeatureFilterDM() { MatchName = ConsumeRegexValueAttribute(taskNode, "featname") ?? new() });
			return new AddFeatureRelationsTaskVM(new()
			{
				AddAt = ConsumeBoolAttribute(taskNode, "onEnd") ?? true ? ModelProcessor.Tasks.AddModelRelationsTask.RelationAppendTo.End : ModelProcessor.Tasks.AddModelRelationsTask.RelationAppendTo.Beginning,
				DisableFailureCheck = ConsumeBoolAttribute(taskNode, "ignoreFailure") ?? false,
				Relations = keywords,
				FeatureFilter = featureFilter
			});
		}
	}
}
