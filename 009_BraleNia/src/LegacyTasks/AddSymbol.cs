/*
 * Turns a legacy addSymbol XML element into an add-symbol task view model. The symbol path and
 * name are joined into one file path. Each indexed entry whose x and y both parse as integers adds
 * a triple of file-name pattern, sheet pattern and position to Symbols.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.AddSymbolTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("addSymbol")]
sealed class AddSymbol : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent,ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        string sym = ConsumeStringAttribute(taskNode, "sympath")?? "";
        string name = ConsumeStringAttribute(taskNode, "symname")?? "";
        // A backslash is inserted only when both parts are non-empty and the path lacks a trailing
        // slash: "lib" + "a.sym" gives "lib\a.sym", while "lib\" + "a.sym" or an empty part is
        // simply concatenated.
        AddSymbolTaskDM node = new()
        {
            SymbolFile = sym.Length > 0 && name.Length > 0 && sym[sym.Length-1] is not ('/' or '\\') ? sym + "\\" + name : sym+name,
        };
        for (int i = 0; i < 200; ++i) // yes, not beautiful but arguably more efficient.
        {
            int? posX = ConsumeIntAttribute(taskNode, $"posx_{i}");
            int? posY = ConsumeIntAttribute(taskNode, $"posy_{i}");
            // An index with only one of the two coordinates adds nothing.
            if (posX is int px &&
                posY is int py)
            {
                RegexValue fn = ConsumeRegexValueAttribute(taskNode, $"fn_{i}") ?? new()
                {
                };
                RegexValue sheet = ConsumeRegexValueAttribute(taskNode, $"sheet_{i}") ?? new() { };
                node.Symbols.Add(new RegexValueTriple
                {
                    First = fn,
                    Second = sheet,
                    Third = new($"{px}:{py}"),
                });
            }
        }
        return new AddSymbolTaskVM(node);
    }
}
