/*
 * Maps a legacy "reportGeometryProperties" element to one geometry-properties report task,
 * carrying over the report name and five flags for bounding box, gravity center, mass, surface
 * area and volume.
 */
using static BraleNia.Converter.TaskListConverter;
using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportGeometryPropertiesTask;
using ModelProcessor.Tasks.TaskGroup;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("reportGeometryProperties")]
    internal sealed class ReportGeometryProperties : AbsLegacyTask
    {
        /// <summary>
        /// Each flag is false unless its attribute yields a value, and a missing "reporter" leaves
        /// an empty name. The node is returned for the caller to place, and only taskNode is read.
        /// </summary>
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM newParent,
            MPZTaskListRootVM newTaskList,
            Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter) =>
            new ReportGeometryPropertiesTaskVM(
                new ReportGeometryPropertiesTaskDM
                {
                    ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? string.Empty,
                    ReportBoundaryBox = ConsumeBoolAttribute(taskNode, "boundingbox") ?? false,
                    ReportGravityCenter = ConsumeBoolAttribute(taskNode, "gravity") ?? false,
                    ReportMass = ConsumeBoolAttribute(taskNode, "mass") ?? false,
                    ReportSurfaceArea = ConsumeBoolAttribute(taskNode, "surfacearea") ?? false,
                    ReportVolume = ConsumeBoolAttribute(taskNode, "volume") ?? false
                });
    }
}
