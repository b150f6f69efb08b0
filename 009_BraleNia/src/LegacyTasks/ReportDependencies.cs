/*
 * Splits one legacy "reportDependencies" element into as many as four new tasks, which are added
 * straight to newParent instead of being returned. A dependencies report is built only if at least
 * one of its five flags is set. Each of the supfeat, inafeat and unrfeat flags adds its own
 * feature report that lists names and IDs through a single-condition filter. All of these tasks
 * share the reporter name, are added in source order, and when no flag is set nothing is added at
 * all.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.IsInactiveFeatureFilter;
using ModelProcessor.FeatureFilters.IsSuppressedFeatureFilter;
using ModelProcessor.FeatureFilters.IsUnregeneratedFeatureFilter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportDependenciesTask;
using ModelProcessor.Tasks.ReportFeaturesTask;
using ModelProcessor.Tasks.TaskGroup;
using System.Xml;

[LegacyTask("reportDependencies")]
internal sealed class ReportDependencies : AbsLegacyTask
{

	protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		// A missing reporter name becomes an empty string, and every task built below uses it.
		string reporterName = ConsumeStringAttribute(taskNode, "reporter") ?? "";

		bool all = ConsumeBoolAttribute(taskNode, "all") ?? false;
		bool allwithpath = ConsumeBoolAttribute(taskNode, "allwithpath") ?? false;
		bool allpath = ConsumeBoolAttribute(taskNode, "allpath") ?? false;
		bool layouts = ConsumeBoolAttribute(taskNode, "layouts") ?? false;
		bool missing = ConsumeBoolAttribute(taskNode, "missing") ?? false;
		// With all five flags false, no dependencies task is created, although the feature-report
		// flags are still checked below.
		if (all || allwithpath || layouts || missing || allpath)
		{
			ReportDependenciesTaskDM dm = new()
			{
				ReportName = reporterName,
				ReportAll = all,
				ReportAllWithPath = allwithpath,
				ReportOnlyPaths = allpath,
				ReportLayouts = layouts,
				ReportMissing = missing,
			};
			ReportDependenciesTaskVM dependencyTask = new(dm);
			// The task is attached to the parent here because this method returns null.
			newParent.AddAndLinkChild(dependencyTask);
		}
		if (ConsumeBoolAttribute(taskNode, "supfeat") ?? false) //"Report all suppressed features and IDs"
		{
			ReportFeaturesTaskDM dm = new()
			{
				ReportName = reporterName,
				ReportFeatureName = true,
				ReportFeatureId = true,
			};
			// Each feature report gets its own AnyFeatureFilterDM holding one filter, so the three
			// reports never share a filter instance.
			AnyFeatureFilterDM filter = new();
			filter.Add(new IsSuppressedFeatureFilterDM());
			dm.FeatureFilter = filter;
			ReportFeaturesTaskVM supFetTask = new(dm);
			newParent.AddAndLinkChild(supFetTask);
		}
		// With supfeat and inafeat both true, the parent gets the suppressed report first and then
		// the inactive one.
		if (ConsumeBoolAttribute(taskNode, "inafeat") ?? false) //"Report all inactive features and IDs"
		{
			ReportFeaturesTaskDM dm = new()
			{
				ReportName = reporterName,
				ReportFeatureName = true,
				ReportFeatureId = true,
			};
			AnyFeatureFilterDM filter = new();
			filter.Add(new IsInactiveFeatureFilterDM());
			dm.FeatureFilter = filter;
			ReportFeaturesTaskVM supFetTask = new(dm);
			newParent.AddAndLinkChild(supFetTask);
		}
		if (ConsumeBoolAttribute(taskNode, "unrfeat") ?? false) //"Report all unregenerated features and IDs"
		{
			ReportFeaturesTaskDM dm = new()
			{
				ReportName = reporterName,
				ReportFeatureName = true,
				ReportFeatureId = true,
			};
			AnyFeatureFilterDM filter = new();
			filter.Add(new IsUnregeneratedFeatureFilterDM());
			dm.FeatureFilter = filter;
			ReportFeaturesTaskVM supFetTask = new(dm);
			newParent.AddAndLinkChild(supFetTask);
		}
		// Null is returned whether zero or four tasks were added, because every created task has
		// already been linked to newParent.
		return null;
	}

}
