/*
 * Builds a relation unit-sensitivity task from a legacy XML element by reading three boolean
 * flags.
 */
namespace BraleNia.LegacyTasks;

using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetRelationsUnitSensitiveTask;
using ModelProcessor.Tasks.TaskGroup;

[LegacyTask("setRelationUnitSensitive")]
sealed class SetRelationUnitSensitive: AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        var dm = new SetRelationsUnitSensitiveTaskDM();
        // Each of the three flags defaults to true when its attribute is absent, so a bare element
        // applies UnitSensitive to both regular and post-regeneration relations.
        dm.ApplyToRelations = ConsumeBoolAttribute(taskNode, "rel") ?? true;
        dm.ApplyToPostRegenRelations = ConsumeBoolAttribute(taskNode, "postrel") ?? true;
        // A false unitsensitive value selects NotUnitSensitive; an absent or true value selects
        // UnitSensitive.
        dm.SetTo = (ConsumeBoolAttribute(taskNode, "unitsensitive") ?? true)
            ? SetRelationsUnitSensitiveTaskSetTo.UnitSensitive
            : SetRelationsUnitSensitiveTaskSetTo.NotUnitSensitive;
        
        return new SetRelationsUnitSensitiveTaskVM(dm);
    }
}
