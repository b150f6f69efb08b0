/*
 * Maps a legacy showXsec element to the same cross-section task that setXsec produces, but also
 * sets the task's toggle mode from the show attribute.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetCrossSectionTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.ToggleExplodeStateTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("showXsec")]
internal sealed class ShowXsec : AbsLegacyTask
{
    protected override AbsTaskNodeVM? ConvertTask(
        XmlElement taskNode,
        AbsTaskGroupVM newParent,
        MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter
    )
    {
        var dm = new SetCrossSectionTaskDM
        {
            Name = ConsumeRegexValueAttribute(taskNode, "statename") ?? new ModelProcessorControls.DataClasses.RegexValue(""),
        };
        // A missing show attribute counts as true, so the section is switched On unless show is
        // explicitly false.
        dm.Mode = (ConsumeBoolAttribute(taskNode, "show") ?? true) ? ToggleMode.On : ToggleMode.Off;
        return new SetCrossSectionTaskVM(dm);
    }
}
