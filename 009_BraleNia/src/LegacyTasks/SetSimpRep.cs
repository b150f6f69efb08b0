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
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        // Missing, 0 and any value outside 1 to 3 all fall back to Occurrence, so out-of-range
        // codes never throw.
        var setTo = ConsumeIntAttribute(taskNode, "simprepc") switch
        {
            null or 0 => SetSimpRepKind.Occurrence,
            1 => SetSimpRepKind.Representation,
            2 => SetSimpRepKind.Display,
            3 => SetSimpRepKind.Enabled,
            _ => SetSimpRepKind.Occurrence,
        };

        var dm = new SetSimplifiedRepresentationTaskDM
        {
            Name = ConsumeRegexValueAttribute(taskNode, "simprep") ?? new(),
            SetTo = setTo,
            UpdateOnly = ConsumeBoolAttribute(taskNode, "simprepr") ?? false,
        };

        return new SetSimplifiedRepresentationTaskVM(dm);
    }
}
