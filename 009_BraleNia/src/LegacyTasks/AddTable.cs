/*
 * Converts a legacy addTable element into an add-table task. The task holds a table file path
 * built from two attributes, plus up to 200 rows. Each row is a triple of file-name pattern, sheet
 * pattern and position string.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("addTable")]
    internal sealed class AddTable : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // Path.Join treats an absent part as empty and adds a directory separator only between
            // two non-empty parts. For example, tablepath "C:\tables" and tablename "t.tbl" give
            // "C:\tables\t.tbl" on Windows.
            ModelProcessor.Tasks.AddTableTask.AddTableTaskDM dm = new()
            {
                // @tablepath and @tablename — joined with a separator to get full TableFile path
                TableFile = Path.Join(ConsumeStringAttribute(taskNode, "tablepath"), ConsumeStringAttribute(taskNode, "tablename")),
            };

            // @fn_{i}, @sheet_{i}, @posx_{i}, @posy_{i} — loop up to 200 entries
            for (int i = 0; i < 200; i++)
            {
                // Indices without fn_i are skipped, and the sheet and position attributes at those
                // indices are not read.
                RegexValue? fn = ConsumeRegexValueAttribute(taskNode, "fn_" + i.ToString());
                if (fn == null) continue;

                // Third joins posx and posy with a colon: posx_0="2" and posy_0="5" give "2:5". An
                // absent part adds no text, so with both absent the value is just ":".
                RegexValueTriple triple = new()
                {
                    First = fn,
                    Second = ConsumeRegexValueAttribute(taskNode, "sheet_" + i.ToString()) ?? new RegexValue(""),
                    Third = new RegexValue(ConsumeStringAttribute(taskNode, "posx_" + i.ToString()) + ":" + ConsumeStringAttribute(taskNode, "posy_" + i.ToString())),
                };
                dm.Tables.Add(triple);
            }

            return new ModelProcessor.Tasks.AddTableTask.AddTableTaskVM(dm);
        }
    }
}
