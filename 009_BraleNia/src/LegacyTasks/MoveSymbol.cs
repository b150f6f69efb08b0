/*
 * Rebuilds a legacy moveSymbol XML element as a MoveSymbolTaskDM and returns it wrapped in its
 * view model. Each numbered attribute group with a suffix from 0 to 199 becomes one
 * RegexValueQuintuple in task.Symbols, in index order. A quintuple holds the file name, the sheet,
 * the current position, the new symbol name and the new position.
 */
using System;
using System.Xml;

using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.MoveSymbolTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;

namespace BraleNia.LegacyTasks
{
    [BraleNia.Converter.LegacyTask("moveSymbol")]
    sealed class MoveSymbol : BraleNia.Converter.AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, BraleNia.Converter.TaskListConverter.Scope scope, BraleNia.Converter.AbsLegacyTask.TaskParams taskParameters, BraleNia.Converter.IChildrenConverter childrenConverter)
        {
            MoveSymbolTaskDM task = new MoveSymbolTaskDM();

            // The loop checks a fixed 200 slots, so the indices need not be contiguous, and a
            // suffix of 200 or more is never read.
            for (int x = 0; x < 200; x++)
            {
                int? posX = ConsumeIntAttribute(taskNode, $"posx_{x}");
                int? posY = ConsumeIntAttribute(taskNode, $"posy_{x}");

                // A slot counts only if both posx and posy are present; otherwise its fn, sheet,
                // symname, nposx and nposy attributes are not read here.
                if (posX != null && posY != null)
                {
                    RegexValue fileName;
                    RegexValue sheet;
                    RegexValue newSymName;
                    int newPosX;
                    int newPosY;

                    fileName = ConsumeRegexValueAttribute(taskNode, $"fn_{x}") ?? new RegexValue();
                    sheet = ConsumeRegexValueAttribute(taskNode, $"sheet_{x}") ?? new RegexValue();
                    newSymName = ConsumeRegexValueAttribute(taskNode, $"symname_{x}") ?? new RegexValue();
                    newPosX = ConsumeIntAttribute(taskNode, $"nposx_{x}") ?? 0;
                    newPosY = ConsumeIntAttribute(taskNode, $"nposy_{x}") ?? 0;

                    // Both positions are stored as "x:y" text. For example, posx_3=10 and
                    // posy_3=-5 give "10:-5", and a slot with no nposx or nposy gets a new
                    // position of "0:0".
                    task.Symbols.Add(new RegexValueQuintuple()
                    {
                        First = fileName,
                        Second = sheet,
                        Third = new RegexValue($"{posX}:{posY}"),
                        Fourth = newSymName,
                        Fifth = new RegexValue($"{newPosX}:{newPosY}"),
                    });
                }
            }

            return new MoveSymbolTaskVM(task);
        }
    }
}
