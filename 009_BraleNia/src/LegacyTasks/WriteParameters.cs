/*
 * Converts a legacy writeParameters task into a parameter report task. It copies the reporter name
 * and the report flags from the element, then collects parameter name patterns.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportParameterTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("writeParameters")]
internal sealed class WriteParameters: AbsLegacyTask {
    protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

        // Each flag is false, and the name is empty, when its attribute yields null. The attribute
        // names differ from the properties; for example, art sets ReportType and restric sets
        // ReportRestricted.
        var task = new ReportParameterTaskDM {
            ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? "",
            ReportValue = ConsumeBoolAttribute(taskNode, "value") ?? false,
            ReportDescription = ConsumeBoolAttribute(taskNode, "paraDescription") ?? false,
            ReportDesignated = ConsumeBoolAttribute(taskNode, "designated") ?? false,
            ReportIsRelated = ConsumeBoolAttribute(taskNode, "isRelated") ?? false,
            ReportRestricted = ConsumeBoolAttribute(taskNode, "restric") ?? false,
            ReportType = ConsumeBoolAttribute(taskNode, "art") ?? false,
            ReportUnit = ConsumeBoolAttribute(taskNode, "units") ?? false,
        };
        // Patterns are read from paramName_0 to paramName_99 in index order, and gaps are skipped.
        // For example, only paramName_0 and paramName_5 give two entries, and index 100 or above
        // is never read.
        for(int i=0; i<100; i++) {
            var p = ConsumeRegexValueAttribute(taskNode, "paramName_"+i);
            if(p!=null)
                task.Parameters.Add(new ParameterNameDM { Name = p });

        }


        return new ReportParameterTaskVM(task);
    }
}
