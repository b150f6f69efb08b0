/*
 * Turns a legacy setSimpRep XML element into a simplified-representation task that combines a
 * name, a numeric kind code and an update flag.
 */
namespace BraleNia.LegacyTasks;

using System.Xml;
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetSimplifiedRepresentationTask;
using ModelProcessor.Tasks.TaskGroup;

[LegacyTask("setSimpRep")]
sealed class SetSimpRep: AbsLegacyTask
{
    /// <summary>
    /// simprepc is read first into setTo, and the other attributes are read while the data model is
    /// built; for example, simprepc=2 yields Geometric and simprepc=7 yields UserDefined.
    /// </summary>
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        // The codes map onto the kinds by position. Missing, 0 and any value outside 1 to 3 all
        // fall back to UserDefined, so out-of-range codes never throw.
        var setTo = ConsumeIntAttribute(taskNode, "simprepc") switch
        {
            null or 0 => SetSimpRepKind.UserDefined,
            1 => SetSimpRepKind.Graphics,
            2 => SetSimpRepKind.Geometric,
            3 => SetSimpRepKind.Symbolic,
            _ => SetSimpRepKind.UserDefined,
        };

        // UpdateOnly is set only when simprepr reads as true, so a missing simprepr leaves it
        // false; a missing simprep name falls back to new().
        var dm = new SetSimplifiedRepresentationTaskDM
        {
            Name = ConsumeRegexValueAttribute(taskNode, "simprep") ?? new(),
            SetTo = setTo,
            UpdateOnly = ConsumeBoolAttribute(taskNode, "simprepr") ?? false,
        };

        return new SetSimplifiedRepresentationTaskVM(dm);
    }
}
