/*
 * Converts a legacy suppressFeature task into a suppress-feature task whose feature filter matches
 * features by the name pattern given in featname.
 */
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.FeatureFilters;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.Filters;
using ModelProcessor.Filters.ComplexFilters;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SuppressFeatureTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

[LegacyTask("suppressFeature")]
internal sealed class SuppressFeature : AbsLegacyTask {
    protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
        var task = new SuppressFeatureTaskDM();
        // The name filter is added as the only child of an AllFeatureFilterDM. That container, not
        // the name filter itself, is assigned as the task's FeatureFilter.
        var filterParent = new AllFeatureFilterDM();
        // A missing featname gives a default RegexValue.
        var filter = new NameFeatureFilterDM {
            MatchName = ConsumeRegexValueAttribute(taskNode, "featname") ?? new RegexValue()
        };
        filterParent.Add(filter);
        task.FeatureFilter = filterParent;

        return new SuppressFeatureTaskVM(task);
    }
}
