/*
 * Maps a legacy "reportLayer" element to one layer report task, reading the name, element count,
 * status and layer-name filter settings from attributes.
 */
using static BraleNia.Converter.TaskListConverter;
using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportLayersTask;
using ModelProcessor.Tasks.TaskGroup;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("reportLayer")]
    internal sealed class ReportLayers : AbsLegacyTask
    {
        /// <summary>
        /// ReportMode is always All, since no attribute selects it. A missing "layerFilter" gives a
        /// new RegexValue through target-typed new, and absent flags become false.
        /// </summary>
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM newParent,
            MPZTaskListRootVM newTaskList,
            Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter) =>
            new ReportLayersTaskVM(
                new ReportLayersTaskDM
                {
                    ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? string.Empty,
                    ReportNumElems = ConsumeBoolAttribute(taskNode, "noOfElements") ?? false,
                    ReportStatuses = ConsumeBoolAttribute(taskNode, "status") ?? false,
                    FilterLayerName = ConsumeRegexValueAttribute(taskNode, "layerFilter") ?? new(),
                    ReportNames = ConsumeBoolAttribute(taskNode, "name") ?? false,

                    ReportMode = ReportLayersReportMode.All,
                });
    }
}
