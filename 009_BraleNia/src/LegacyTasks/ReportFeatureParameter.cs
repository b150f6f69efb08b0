/*
 * Converts a legacy "reportFeatureParameter" element into a feature report that always lists
 * feature name, type, id and parameter names and values. Optional regex attributes become a
 * parameter feature filter and a parameter-name entry.
 */
using static BraleNia.Converter.TaskListConverter;
using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.FeatureFilters.ParameterFeatureFilter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportFeaturesTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("reportFeatureParameter")]
    internal sealed class ReportFeatureParameter : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM newParent,
            MPZTaskListRootVM newTaskList,
            Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // These report switches are set to true unconditionally; only the report name comes
            // from an attribute.
            var r = new ReportFeaturesTaskDM
            {
                ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? string.Empty,
                ReportFeatureName = true,
                ReportFeatureType = true,
                ReportFeatureId = true,
                ReportFeatureParameters = true,
                ReportFeatureParameterName = true,
                ReportFeatureParameterValue = true,
            };

            // Both regex attributes are read even when no filter ends up being built.
            var filterFeatureName = ConsumeRegexValueAttribute(taskNode, "filterFeatureName") ?? new RegexValue();
            var filterFeatureValue = ConsumeRegexValueAttribute(taskNode, "filterFeatureValue") ?? new RegexValue();
            // A filter is added only when the name pattern is non-empty. The value pattern alone
            // never creates one, and it is used only paired with the name in the same filter.
            if (!filterFeatureName.IsEmpty())
            {
                r.FeatureFilter.Children.Add(new ParameterFeatureFilterDM
                {
                    MatchName = filterFeatureName,
                    MatchValue = filterFeatureValue
                });
            }

            // Exactly one parameter-name entry is always added, falling back to a new RegexValue
            // when the attribute is absent.
            var filterReportParameter = ConsumeRegexValueAttribute(taskNode, "filterReportParameter") ?? new RegexValue();
            r.FeatureParameterNames.Add(filterReportParameter);

            return new ReportFeaturesTaskVM(r);
        }
    }
}
