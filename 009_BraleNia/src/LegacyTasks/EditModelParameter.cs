using BraleNia.Converter;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditParameterTask;
using System.Xml;
using ParameterType = ModelProcessor.Tasks.AddParameterTask.ParameterType;

namespace BraleNia.LegacyTasks
{
    /// <summary>
    /// Converter for "EditModelParameter" legacy tasks.
    /// </summary>
    [LegacyTask("editModelParameter")]
    internal sealed class EditModelParameter : AbsLegacyTask
    {
        /// <summary>
        /// Same mapping as the material parameter converter, plus the forInstances and genAllInst
        /// flags.
        /// </summary>
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // searchin (everything or generic parameters only) has no counterpart in the new task:
            // it stays on the node and is reported as unmatched. The name is matched against
            // parameter names.
            var taskDM = new EditParameterTaskDM
            {
                SearchIn = SearchIn.Name,
                SearchBy = ConsumeRegexValueAttribute(taskNode, "name") ?? new RegexValue(""),
            };

            // totype codes 0 to 3 map to String, Double, Integer and Boolean. A missing or unknown
            // code falls back to String.
            switch (ConsumeIntAttribute(taskNode, "totype") ?? 0)
            {
                case 0:
                    taskDM.NewType = ParameterType.StringType;
                    break;
                case 1:
                    taskDM.NewType = ParameterType.DoubleType;
                    break;
                case 2:
                    taskDM.NewType = ParameterType.IntegerType;
                    break;
                case 3:
                    taskDM.NewType = ParameterType.BooleanType;
                    break;
                default:
                    taskDM.NewType = ParameterType.StringType;
                    break;
            }

            taskDM.NewValue = ConsumeStringAttribute(taskNode, "value") ?? "";

            // forInstances sets ChangeInGeneric and genAllInst sets ProcessAllInstances. Both
            // default to false when missing.
            taskDM.ChangeInGeneric = ConsumeBoolAttribute(taskNode, "forInstances") ?? false;
            taskDM.ProcessAllInstances = ConsumeBoolAttribute(taskNode, "genAllInst") ?? false;
            return new EditParameterTaskVM(taskDM);
        }
    }
}
