/*
 * Maps a legacy setXsec element to a cross-section task for the section named by statename, or an
 * empty RegexValue when that attribute is missing. Mode is not set, so it keeps the data object's
 * default.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetCrossSectionTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("setXsec")]
internal sealed class SetXsec : AbsLegacyTask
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
        return new SetCrossSectionTaskVM(
            new SetCrossSectionTaskDM
            {
                Name = ConsumeRegexValueAttribute(taskNode, "statename") ?? new ModelProcessorControls.DataClasses.RegexValue(""),
            }
        );
    }
}
