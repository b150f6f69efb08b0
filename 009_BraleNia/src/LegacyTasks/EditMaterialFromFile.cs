/*
 * Converts a legacy "editMaterialFromFile" element into a task that edits materials from a CSV
 * file. The file path, material path, separator code and forInstances flag are mapped onto the
 * data model. When an attribute is missing, the defaults are empty strings, semicolon and true
 * respectively. The legacy "filetype" value is read but not kept, because the import format is
 * always built as CSV.
 */
using BraleNia.Converter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditMaterialFromFileTask;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.CommonSource.AbsFileFormats;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("editMaterialFromFile")]
[ProjectDirSubfolder("reports")]
sealed class EditMaterialFromFile : AbsLegacyTask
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
        var edmfDM = new EditMaterialFromFileTaskDM()
        {
            File = ConsumeStringAttribute(taskNode, "path") ?? "",
            MaterialPath = ConsumeStringAttribute(taskNode, "matpath") ?? "",
            Format = new CSVImportFormatDM()
            {
                SeparatorChar = ConsumeStringAttribute(taskNode, "sep") switch
                {
                    "com" => SeparatorChar.Comma,
                    "sem" => SeparatorChar.Semicolon,
                    _ => SeparatorChar.Semicolon,
                },
            },
            WriteParameterForInstances =
                AbsLegacyNode.ConsumeBoolAttribute(taskNode, "forInstances") ?? true,
        };

        // The value is discarded; whatever it holds, Format stays a CSVImportFormatDM.
        AbsLegacyNode.ConsumeIntAttribute(taskNode, "filetype");

        return new EditMaterialFromFileTaskVM(edmfDM);
    }
}
