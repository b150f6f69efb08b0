using ModelProcessor.Tasks;
using ModelProcessor.Tasks.DeleteTableTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts the legacy deleteTable task to the new DeleteTableTask.
/// Each table entry consists of filename, sheet name, position (x:y)
/// and search text combination (searchText:row:column).
/// </summary>
[LegacyTask("deleteTable")]
internal sealed class DeleteTable : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        System.Xml.XmlElement taskNode,
        ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
        ModelProcessor.CommonSource.MPZViewModels.MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter)
    {
        DeleteTableTaskDM dm = new();

        // legacy: fn_N = file name, sheet_N = sheet name, posx_N/posy_N, text_N/textr_N/textc_N
        for (int i = 0; i < 200; i++)
        {
            // fn_N decides whether an entry exists; without it, the sheet, position and text
            // attributes at that index are not read.
            RegexValue? fileName = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "fn_" + i);
            if (fileName is null)
                continue;

            // Missing parts become empty text inside the joined strings: posx 3 without posy gives
            // "3:", and no text attributes give "::".
            RegexValueQuadruple entry = new()
            {
                First = fileName,
                Second = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "sheet_" + i) ?? new(""),
                // legacy: posx_N/posy_N combined into "posx:posy"
                Third = new($"{AbsLegacyNode.ConsumeStringAttribute(taskNode, "posx_" + i)}:{AbsLegacyNode.ConsumeStringAttribute(taskNode, "posy_" + i)}"),
                // legacy: text_N (searched text), textr_N (search row), textc_N (search column)
                Fourth = new($"{AbsLegacyNode.ConsumeStringAttribute(taskNode, "text_" + i)}:{AbsLegacyNode.ConsumeStringAttribute(taskNode, "textr_" + i)}:{AbsLegacyNode.ConsumeStringAttribute(taskNode, "textc_" + i)}")
            };
            // Entries keep the index order of their fn_N attributes.
            dm.Tables.Add(entry);
        }

        return new DeleteTableTaskVM(dm);
    }
}
