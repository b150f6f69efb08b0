/*
 * Converts a legacy removeFeature element into a feature removal task. Its filter is built from
 * one primary feature filter, chosen by the numeric feat attribute. An optional suppressed-only
 * filter can be added to the same combined filter. All four selector attributes end up consumed
 * whichever kind is chosen.
 */
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.IdFeatureFilter;
using ModelProcessor.FeatureFilters.IsSuppressedFeatureFilter;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.FeatureFilters.NumberFeatureFilter;
using ModelProcessor.FeatureFilters.TypeFeatureFilter;
using ModelProcessor.Tasks.RemoveFeatureTask;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System.Xml;
using Tasks = ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("removeFeature")]
internal sealed class RemoveFeature : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		var result = new RemoveFeatureTaskDM();
		//idx: feat featid featnum feattype featname onlysupp
		var filter = new AllFeatureFilterDM();
		// feat selects the filter: 1 id, 2 name pattern, 3 number, 4 feature type. Zero, a missing
		// attribute or any other code falls back to the id filter. For example, feat="4" reads
		// feattype, and an unreadable type becomes the enum default.
		filter.Add((AbsLegacyNode.ConsumeIntAttribute(taskNode, "feat") ?? 0) switch {
			1 => new IdFeatureFilterDM {
				Id = AbsLegacyNode.ConsumeStringAttribute(taskNode, "featid") ?? ""
			},
			2 => new NameFeatureFilterDM {
				MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "featname") ?? new RegexValue()
			},
			3 => new NumberFeatureFilterDM {
				Number = AbsLegacyNode.ConsumeStringAttribute(taskNode, "featnum") ?? ""
			},
			4 => new TypeFeatureFilterDM {
				FilterType = AbsLegacyNode.ConsumeFeatureTypeAttribute(taskNode, "feattype") ?? default
			},
			_ => new IdFeatureFilterDM { Id = AbsLegacyNode.ConsumeStringAttribute(taskNode, "featid") ?? "" }
		});

		// The selector attributes not used by the chosen case are read here and dropped. After
		// this, none of the four remain on the element.
		AbsLegacyNode.ConsumeStringAttribute(taskNode, "featid");
		AbsLegacyNode.ConsumeStringAttribute(taskNode, "featname");
		AbsLegacyNode.ConsumeStringAttribute(taskNode, "featnum");
		AbsLegacyNode.ConsumeStringAttribute(taskNode, "feattype");

		// onlysupp="True" adds an IsSuppressedFeatureFilterDM beside the primary filter. A missing
		// attribute or false adds nothing.
		if((AbsLegacyNode.ConsumeBoolAttribute(taskNode, "onlysupp") ?? false) == true) {
			filter.Add(new IsSuppressedFeatureFilterDM());
		}

		result.FeatureFilter = filter;
		return new RemoveFeatureTaskVM(result);
	}
}
