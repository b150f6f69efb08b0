/*
 * Converts a legacy verifyFamilietable task into a verify-family-table task, copying two boolean
 * flags from the element's attributes.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.VerifyFamilyTableTask;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("verifyFamilietable")]
internal sealed class VerifyFamilietable: AbsLegacyTask {
    protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
        // Comparing the nullable result with true makes null count as false. So twice and
        // onlyunverified each turn their option on only when the attribute reads as true.
        var task = new VerifyFamilyTableTaskDM {
            RegenerateTwice = ConsumeBoolAttribute(taskNode, "twice") == true,
            OnlyVerifyUnregeneratedTopLevelInstances = ConsumeBoolAttribute(taskNode, "onlyunverified") == true,
        };

        return new VerifyFamilyTableTaskVM(task);
    }
}
