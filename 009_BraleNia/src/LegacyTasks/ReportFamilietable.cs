/*
 * Maps a legacy "reportFamilietable" element to a single family-table report task whose settings
 * come from the element's attributes, with each absent flag defaulting to false and an absent
 * "reporter" giving an empty name.
 */
using static BraleNia.Converter.TaskListConverter;
using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("reportFamilietable")]
    internal sealed class ReportFamilietable : AbsLegacyTask
    {
        /// <summary>
        /// The recursive instance count is fixed to false with no attribute behind it, while
        /// "amount" covers only the first level. The node is returned to the caller rather than
        /// linked here, and only taskNode is read.
        /// </summary>
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM newParent,
            MPZTaskListRootVM newTaskList,
            Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter) =>
            new ModelProcessor.Tasks.ReportFamilyTableTask.ReportFamilyTableTaskVM(
                new ModelProcessor.Tasks.ReportFamilyTableTask.ReportFamilyTableTaskDM
                {
                    ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? string.Empty,
                    ReportNumberOfInstancesFirstLevel = ConsumeBoolAttribute(taskNode, "amount") ?? false,
                    ReportNumberOfLockedInstances = ConsumeBoolAttribute(taskNode, "amountlocked") ?? false,
                    ReportNumberOfInstancesRecursively = false,
                    ReportNumberOfUnregeneratedInstances = ConsumeBoolAttribute(taskNode, "unregenInstances") ?? false,
                    ReportInstanceNames = ConsumeBoolAttribute(taskNode, "firstInstances") ?? false,
                    ReportInstanceNumberOfSubFamilyTables = ConsumeBoolAttribute(taskNode, "mlft") ?? false,
                });
    }
}
