/*
 * Converts a legacy "editModelNotesFromFile" element into a task that edits model notes from a CSV
 * file. The path, the separator code and the "curpage" flag are mapped onto the data model. A
 * missing attribute defaults to an empty string, semicolon or false respectively. The "filetype"
 * attribute is read and not stored, because the format is fixed to CSV.
 */
using BraleNia.Converter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditModelNotesFromFileTask;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.CommonSource.AbsFileFormats;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("editModelNotesFromFile")]
[ProjectDirSubfolder("reports")]
sealed class EditModelNotesFromFile : AbsLegacyTask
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
        var edfdmDM = new EditModelNotesFromFileTaskDM()
        {
            File = ConsumeStringAttribute(taskNode, "path") ?? "",
            Format = new CSVImportFormatDM()
            {
                SeparatorChar = ConsumeStringAttribute(taskNode, "sep") switch
                {
                    "com" => SeparatorChar.Comma,
                    "sem" => SeparatorChar.Semicolon,
                    _ => SeparatorChar.Semicolon,
                },
            },
            OnlyOnCurrentSheet =
                AbsLegacyNode.ConsumeBoolAttribute(taskNode, "curpage") ?? false,
        };

        AbsLegacyNode.ConsumeIntAttribute(taskNode, "filetype");

        return new EditModelNotesFromFileTaskVM(edfdmDM);
    }
}
