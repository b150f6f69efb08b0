/*
 * Converts a legacy "editModelDimensionFromFile" element into a task that edits model dimensions
 * from a CSV file. Only the path and the separator code carry over. The path defaults to an empty
 * string and the separator to semicolon. The "filetype" attribute is read and dropped because the
 * format is always CSV.
 */
using BraleNia.Converter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditDimensionFromFileTask;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.CommonSource.AbsFileFormats;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("editModelDimensionFromFile")]
[ProjectDirSubfolder("reports")]
sealed class EditModelDimensionFromFile : AbsLegacyTask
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
        var edfdmDM = new EditDimensionFromFileTaskDM()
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
        };

        AbsLegacyNode.ConsumeIntAttribute(taskNode, "filetype");

        return new EditDimensionFromFileTaskVM(edfdmDM);
    }
}
