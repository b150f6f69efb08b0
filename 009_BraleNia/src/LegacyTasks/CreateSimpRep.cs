/*
 * Converts a legacy createSimpRep element into a create-SimpRep task. The view attribute supplies
 * the name, and the integer type2 is translated through a fixed table into the SimpRepType enum.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("createSimpRep")]
    internal sealed class CreateSimpRep : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // An absent view leaves Name as an empty string rather than null.
            ModelProcessor.Tasks.CreateSimpRepTask.CreateSimpRepTaskDM dm = new()
            {
                // @view — Name
                Name = ConsumeStringAttribute(taskNode, "view") ?? "",
            };
            // @type2 — SimpRepType enum; values 7 and 8 map crosswise.
            int type2 = ConsumeIntAttribute(taskNode, "type2") ?? 7;
            // The legacy integers 0 to 6 map onto the enum by position; an absent type2 defaults
            // to 7 (None), while any value outside 0 to 8 gives Reverse.
            dm.Type = type2 switch
            {
                0 => ModelProcessor.Tasks.CreateSimpRepTask.SimpRepType.Reverse,
                1 => ModelProcessor.Tasks.CreateSimpRepTask.SimpRepType.Include,
                2 => ModelProcessor.Tasks.CreateSimpRepTask.SimpRepType.Exclude,
                3 => ModelProcessor.Tasks.CreateSimpRepTask.SimpRepType.Substitute,
                4 => ModelProcessor.Tasks.CreateSimpRepTask.SimpRepType.Geometric,
                5 => ModelProcessor.Tasks.CreateSimpRepTask.SimpRepType.Graphics,
                6 => ModelProcessor.Tasks.CreateSimpRepTask.SimpRepType.Symbolic,
                7 => ModelProcessor.Tasks.CreateSimpRepTask.SimpRepType.None,
                8 => ModelProcessor.Tasks.CreateSimpRepTask.SimpRepType.DefaultEnvelope,
                _ => ModelProcessor.Tasks.CreateSimpRepTask.SimpRepType.Reverse
            };
            // Worked cases: type2="2" gives Exclude, while "9" or "-1" falls outside the table and
            // gives Reverse. Because 0 also gives Reverse, a Reverse result cannot tell an
            // explicit 0 from an out-of-range value.
            return new ModelProcessor.Tasks.CreateSimpRepTask.CreateSimpRepTaskVM(dm);
        }
    }
}
