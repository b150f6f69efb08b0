/*
 * Converts a legacy "deleteSymbol" XML element into a delete-symbol task view model. ConvertTask
 * walks slot indices 0 to 199. For every slot that carries both posx_i and posy_i integers, it
 * adds a row of file-name, sheet, position and symbol-name regex values to the data model's
 * Symbols list. An absent fn_i, sheet_i or symname_i attribute becomes an empty RegexValue rather
 * than causing the row to be skipped.
 */
using BraleNia.Converter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteSymbolTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("deleteSymbol")]
sealed class DeleteSymbol : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        XmlElement taskNode,
        AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList,
        TaskListConverter.Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter
    )
    {
        var dsVM = new DeleteSymbolTaskDM();

        for (int i = 0; i < 200; i++)
        {
            int? posX = AbsLegacyNode.ConsumeIntAttribute(taskNode, $"posx_{i}");
            int? posY = AbsLegacyNode.ConsumeIntAttribute(taskNode, $"posy_{i}");

            // A slot lacking either coordinate contributes nothing, even if symname_i is present;
            // indices above 199 are never read.
            if (posX is int x && posY is int y)
            {
                var fnRegex =
                    ConsumeRegexValueAttribute(taskNode, $"fn_{i}")
                    ?? new ModelProcessorControls.DataClasses.RegexValue();

                var sheetRegex =
                    ConsumeRegexValueAttribute(taskNode, $"sheet_{i}")
                    ?? new ModelProcessorControls.DataClasses.RegexValue();

                var snRegex =
                    ConsumeRegexValueAttribute(taskNode, $"symname_{i}")
                    ?? new ModelProcessorControls.DataClasses.RegexValue();

                dsVM.Symbols.Add(
                    new RegexValueQuadruple()
                    {
                        First = fnRegex,
                        Second = sheetRegex,
                        Third = new ModelProcessorControls.DataClasses.RegexValue($"{x}:{y}"),
                        Fourth = snRegex,
                    }
                );
            }
        }

        return new DeleteSymbolTaskVM(dsVM);
    }
}
