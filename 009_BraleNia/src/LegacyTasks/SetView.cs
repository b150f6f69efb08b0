/*
 * Maps a legacy setView element to a view-setter task and returns it instead of attaching it to
 * newParent.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ModelViews.ViewSetter;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("setView")]
internal sealed class SetView : AbsLegacyTask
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
        // A missing view attribute gives an empty RegexValue, and a missing setStdView means the
        // standard view is not enabled.
        return new ViewSetterTaskVM(new ViewSetterTaskDM
        {
            Name = ConsumeRegexValueAttribute(taskNode, "view") ?? new ModelProcessorControls.DataClasses.RegexValue(""),
            IsStandardViewEnabled = ConsumeBoolAttribute(taskNode, "setStdView") ?? false,
        });
    }
}
