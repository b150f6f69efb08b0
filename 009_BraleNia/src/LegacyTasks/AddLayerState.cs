/*
 * Converts a legacy addLayerState element into an AddLayerStateTaskDM. The DM holds a state name
 * and a list of pairs, each a layer name pattern with a status, read from numbered attributes.
 */
using ModelProcessor;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.AddLayerStateTask;
using ModelProcessor.Tasks.SetLayerStatusTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;
using BraleNia.Converter;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("addLayerState")]
internal sealed class AddLayerState : AbsLegacyTask {
    protected override AbsTaskNodeVM ConvertTask( [DisallowNull] XmlElement taskNode, AbsTaskGroupVM? newParent, 
        MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
        IChildrenConverter childrenConverter) {
        // Fetch from xml
        AddLayerStateTaskDM dm = new AddLayerStateTaskDM();
        dm.Layers.Clear(); // Remove the default empty row

        dm.StateName = ConsumeStringAttribute(taskNode, "statename") ?? "";
        // Always scans a fixed 200 rows, name_0 through name_199, because this element has no
        // count attribute.
        for (int i = 0; i < 200; i++) {
            var tuple = new LayerStatusTuple {
                First = ConsumeRegexValueAttribute(taskNode, $"name_{i}") ?? new(),
            };
            // Hidden is the starting value. A missing value_i, an unrecognised one, or one in a
            // different case such as 'Display' therefore yields Hidden.
            LayerStatus status =  LayerStatus.Hidden;
            switch (ConsumeStringAttribute(taskNode, $"value_{i}") ?? "") {
                case "display": status = LayerStatus.Display; break;
                case "normal": status = LayerStatus.Normal; break;
                case "blank": status = LayerStatus.Blank; break;
                case "hidden": status = LayerStatus.Hidden; break;
            }
            tuple.Second = status;
            // The status is read before this check, but the pair is kept only when its name
            // pattern is non-empty.
            if (!tuple.First.IsEmpty()) {
                dm.Layers.Add(tuple);
            }
        }
        return new AddLayerStateTaskVM(dm);
    }
}
