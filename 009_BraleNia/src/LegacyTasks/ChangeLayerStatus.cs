/*
 * Converts a legacy changeLayerStatus element into a set-layer-status task. The task holds a save
 * flag plus a list of layer-name and status pairs, read from indices 0 to 99 of name_i and
 * value_i.
 */
using ModelProcessor.Tasks.SetLayerStatusTask;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("changeLayerStatus")]
    internal sealed class ChangeLayerStatus : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            ModelProcessor.Tasks.SetLayerStatusTask.SetLayerStatusTaskDM dm = new()
            {
                // @saveLS — SaveStatus bool, default false
                SaveStatus = ConsumeBoolAttribute(taskNode, "saveLS") ?? false,
            };

            // The bound of 100 is fixed rather than read from the element, so name_100 and above
            // are ignored. Gaps are allowed, and rows keep their index order.
            for (int i = 0; i < 100; i++)
            {
                RegexValue name = ConsumeRegexValueAttribute(taskNode, "name_" + i.ToString()) ?? new RegexValue();
                // Rows with an empty or absent name are dropped, and their value_i is not read.
                if (!name.IsEmpty())
                {
                    // The status match is case-sensitive, so "Display" or an absent value_i falls
                    // to Normal.
                    dm.Layers.Add(new LayerStatusTuple()
                    {
                        First = name,
                        // @value_{i} — "display" → Display, "blank" → Blank, "normal"/other → Normal
                        Second = ConsumeStringAttribute(taskNode, "value_" + i.ToString()) switch
                        {
                            "display" => ModelProcessor.Tasks.SetLayerStatusTask.LayerStatus.Display,
                            "normal" => ModelProcessor.Tasks.SetLayerStatusTask.LayerStatus.Normal,
                            "blank" => ModelProcessor.Tasks.SetLayerStatusTask.LayerStatus.Blank,
                            _ => ModelProcessor.Tasks.SetLayerStatusTask.LayerStatus.Normal
                        },
                    });
                }
            }

            return new ModelProcessor.Tasks.SetLayerStatusTask.SetLayerStatusTaskVM(dm);
        }
    }
}
