/*
 * Converts a legacy addXsec element into an add-cross-section task. It copies the name, plane name
 * and distance, and chooses the section type from xsectype.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("addXsec")]
    internal sealed class AddXsec : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // The type test is exact and case-sensitive. An absent xsectype defaults to "parallel"
            // and gives Parallel, while any other text, including "Parallel", gives Planar.
            // Distance stays a string and is not parsed here.
            return new ModelProcessor.Tasks.AddCrossSectionTask.AddCrossSectionTaskVM(
                new ModelProcessor.Tasks.AddCrossSectionTask.AddCrossSectionTaskDM()
                {
                    NewName = ConsumeStringAttribute(taskNode, "name") ?? "",
                    NewType = (ConsumeStringAttribute(taskNode, "xsectype") ?? "parallel") == "parallel"
                        ? ModelProcessor.Tasks.AddCrossSectionTask.NewCrossSectionType.Parallel
                        : ModelProcessor.Tasks.AddCrossSectionTask.NewCrossSectionType.Planar,
                    PlaneName = ConsumeRegexValueAttribute(taskNode, "planename") ?? new RegexValue(""),
                    Distance = ConsumeStringAttribute(taskNode, "distance") ?? ""
                }
            );
        }
    }
}
