/*
 * Maps a legacy "reportMaterials" element to one materials report task holding the report name and
 * two switches.
 */
using static BraleNia.Converter.TaskListConverter;
using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportMaterialsTask;
using ModelProcessor.Tasks.TaskGroup;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("reportMaterials")]
    internal sealed class ReportMaterials : AbsLegacyTask
    {
        /// <summary>
        /// "allInModel" sets reporting of all materials in the model and "actual" sets reporting of
        /// current materials. Both default to false, and a missing "reporter" yields an empty name.
        /// </summary>
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM newParent,
            MPZTaskListRootVM newTaskList,
            Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter) =>
            new ReportMaterialsTaskVM(
                new ReportMaterialsTaskDM
                {
                    ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? string.Empty,
                    IsReportAllMaterialsActive = ConsumeBoolAttribute(taskNode, "allInModel") ?? false,
                    IsReportCurrentMaterialsActive = ConsumeBoolAttribute(taskNode, "actual") ?? false,
                });
    }
}
