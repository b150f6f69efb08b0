/*
 * Converts the setInsertFeaturePosition task element into a set-feature-insert-position task that
 * locates its feature through a single filter. The feat code decides which attribute describes the
 * feature: an id, a name pattern, a number or a feature type. The chosen filter is placed inside
 * an AllFeatureFilterDM, which becomes the task's feature filter.
 */
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.IdFeatureFilter;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.FeatureFilters.NumberFeatureFilter;
using ModelProcessor.FeatureFilters.TypeFeatureFilter;
using ModelProcessor.Filters;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetFeatureInsertPositionTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

[LegacyTask("setInsertFeaturePosition")]
internal sealed class SetInsertFeaturePosition : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, TaskGroup.AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        SetFeatureInsertPositionTaskDM taskDM = new();
        AllFeatureFilterDM featureFilter = new();
        // filterGroup is a second reference to featureFilter, so adding to it fills the filter
        // that is assigned to the task.
        AllFeatureFilterDM filterGroup = featureFilter;
        // feat 1 selects id, 2 name, 3 number and 4 type; a missing or unknown code falls back to
        // an id filter. Missing values become an empty string, an empty RegexValue or the default
        // FeatureType.
        AbsFilterNodeDM filterDM = ConsumeIntAttribute(taskNode, "feat") switch
        {
            1 => new IdFeatureFilterDM
            {
                Id = ConsumeStringAttribute(taskNode, "featid") ?? ""
            },
            2 => new NameFeatureFilterDM()
            {
                MatchName = ConsumeRegexValueAttribute(taskNode, "featname") ?? new ()
            },
            3 => new NumberFeatureFilterDM()
            {
                Number = ConsumeStringAttribute(taskNode, "featnum") ?? ""
            },
            4 => new TypeFeatureFilterDM()
            {
                FilterType = ConsumeFeatureTypeAttribute(taskNode, "feattype") ?? default,
            },
            _ => new IdFeatureFilterDM
            {
                Id = ConsumeStringAttribute(taskNode, "featid") ?? ""
            },
        };
        filterGroup.Add(filterDM);

        string id = ConsumeStringAttribute(taskNode, "featid") ?? "";
        string featureName = ConsumeStringAttribute(taskNode, "featname") ?? "";
        string featureNumber = ConsumeStringAttribute(taskNode, "featnum") ?? "";
        string featureType = ConsumeStringAttribute(taskNode, "feattype") ?? "";
        
        taskDM.FeatureFilter = featureFilter;
        return new SetFeatureInsertPositionTaskVM(taskDM);
    }
}
