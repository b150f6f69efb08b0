/*
 * Turns a legacy changeSymbolGroup XML element into a change-symbol-group task view model. Indices
 * 0 to 199 are probed, and each one whose x and y attributes both parse as integers adds a
 * five-part entry to Symbols. The parts are a file-name pattern, a sheet pattern, "x:y" position
 * text, a symbol-name pattern and a variant pattern.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ChangeSymbolGroupTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("changeSymbolGroup")]
sealed class ChangeSymbolGroup : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        ChangeSymbolGroupTaskDM node = new();
        for (int i = 0; i < 200; ++i) // yes, not beautiful but arguably more efficient.
        {
            int? posX = ConsumeIntAttribute(taskNode, $"posx_{i}");
            int? posY = ConsumeIntAttribute(taskNode, $"posy_{i}");
            // A lone coordinate skips the index, and any of the four pattern attributes that is
            // absent becomes a default RegexValue.
            if (posX is int px &&
                posY is int py)
            {
                RegexValue fn = ConsumeRegexValueAttribute(taskNode, $"fn_{i}") ?? new() { };
                RegexValue sheet = ConsumeRegexValueAttribute(taskNode, $"sheet_{i}") ?? new() { };
                RegexValue symname = ConsumeRegexValueAttribute(taskNode, $"symname_{i}") ?? new() { };
                RegexValue nvariant = ConsumeRegexValueAttribute(taskNode, $"nvariant_{i}") ?? new() { };
                // The position sits in the third slot, between sheet and symbol name, e.g.
                // posx_0=5 and posy_0=7 give "5:7".
                node.Symbols.Add(new RegexValueQuintuple
                {
                    First = fn,
                    Second = sheet,
                    Third = new($"{px}:{py}"),
                    Fourth = symname,
                    Fifth = nvariant
                });
            }
        }
        return new ChangeSymbolGroupTaskVM(node);
    }
}
