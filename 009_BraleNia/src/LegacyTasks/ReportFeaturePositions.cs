/*
 * Converts a legacy reportFeaturePositions XML element into a ReportFeaturePositionsTaskDM, built
 * in a single object initializer, and returns it inside a ReportFeaturePositionsTaskVM.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportFeaturePositionsTask;
using ModelProcessor.Tasks.TaskGroup;

using System.Xml;
namespace BraleNia.LegacyTasks
{
    [BraleNia.Converter.LegacyTask("reportFeaturePositions")]
    sealed class ReportFeaturePositions : BraleNia.Converter.AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, BraleNia.Converter.TaskListConverter.Scope scope, BraleNia.Converter.AbsLegacyTask.TaskParams taskParameters, BraleNia.Converter.IChildrenConverter childrenConverter)
        {
            // Each absent boolean flag (tcs, tdp, recursive) becomes false, and an absent reporter
            // becomes an empty report name.
            ReportFeaturePositionsTaskDM reportFeaturePositionsTask = new ReportFeaturePositionsTaskDM
            {
                ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? "",
                ReportCoordinateSystemPositions = ConsumeBoolAttribute(taskNode, "tcs") ?? false,
                ReportDatumPlanes = ConsumeBoolAttribute(taskNode, "tdp") ?? false,
                SearchRecursively = ConsumeBoolAttribute(taskNode, "recursive") ?? false,
                FeatureFilter = new AnyFeatureFilterDM {
                    Children = {
                        new NameFeatureFilterDM{
                            // The single legacy name pattern becomes the only child of an
                            // AnyFeatureFilterDM. Without fname the pattern is "*", so the task
                            // always gets a filter with exactly one name pattern.
                            MatchName = ConsumeRegexValueAttribute(taskNode, "fname") ?? new ModelProcessorControls.DataClasses.RegexValue("*")
                        }
                    }
                }
            };

            return new ReportFeaturePositionsTaskVM(reportFeaturePositionsTask);
        }
    }
}
