/*
 * Converts a legacy "editModelParameterFromFile" element into a task that writes model parameters
 * from a CSV file. The path and separator are handled as in the other file-based converters: empty
 * string and semicolon by default, with only "com" giving a comma. Three boolean flags follow,
 * each with its own default. The "filetype" attribute is read and discarded, since Format is
 * always CSV.
 */
using BraleNia.Converter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditParameterFromFileTask;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessor.CommonSource.AbsFileFormats;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("editModelParameterFromFile")]
[ProjectDirSubfolder("reports")]
sealed class EditModelParameterFromFile : AbsLegacyTask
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
        var epffDM = new EditParameterFromFileTaskDM()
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
            AutomaticallyUnlockInstances =
                AbsLegacyNode.ConsumeBoolAttribute(taskNode, "autoUnlock") ?? false,
            WriteParameterForInstances =
                AbsLegacyNode.ConsumeBoolAttribute(taskNode, "forInstances") ?? true,
            ReplaceParametersInFamilyTable =
                AbsLegacyNode.ConsumeBoolAttribute(taskNode, "instances") ?? false,
        };

        AbsLegacyNode.ConsumeIntAttribute(taskNode, "filetype");

        return new EditParameterFromFileTaskVM(epffDM);
    }
}
