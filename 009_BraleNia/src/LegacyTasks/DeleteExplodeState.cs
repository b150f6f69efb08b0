/*
 * Builds a DeleteExplodeStateTask view model from a legacy XML task element by copying the
 * non-empty name_0 to name_99 attributes, in index order, into the task's name list.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteExplodeStateTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteExplodeState task to the new DeleteExplodeStateTask.
/// </summary>
[LegacyTask("deleteExplodeState")]
internal sealed class DeleteExplodeState : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        DeleteExplodeStateTaskDM dm = new();

        // legacy: name_0..99, empty values are skipped
        for (int i = 0; i < 100; i++)
        {
            // A missing attribute becomes an empty RegexValue, so the IsEmpty check below drops
            // absent and blank entries alike; for example, name_3="" and no name_4 both add
            // nothing.
            ModelProcessorControls.DataClasses.RegexValue name = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "name_" + i) ?? new("");
            if (!name.IsEmpty())
                dm.Names.Add(name);
        }
        return new DeleteExplodeStateTaskVM(dm);
    }
}
