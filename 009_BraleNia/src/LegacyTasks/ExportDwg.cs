/*
 * Converts a legacy "exportdwg" task element into a DWG export task. Folder, file and two flags
 * are read into an ExportDWGTaskDM, the integer sheetoption picks its ExportConfig, and the model
 * is wrapped in an ExportDWGTaskVM that is returned as the task node. When a read yields null, the
 * folder and file name fall back to empty strings, overwrite to on, and export to the model
 * directory to off.
 */
using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ExportDWGTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("exportdwg")]
    internal sealed class Exportdwg : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
         XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
         TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        {
            // Mock of export dwg 
            // <task command="exportdwg" sheetoption="3" folder="exportsDat" file="aaa" folderFromModel="false" overwriteExisting="true" />

            // EXTRACT DATA FROM LEGACY TASK
            var newTaskMock = new ExportDWGTaskDM
            {
                ExportDir = ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = ConsumeBoolAttribute(taskNode, "overwriteExisting") ?? true,
                IsExportToModelDirectoryActive = ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
            };

            // A missing sheetoption is treated as 0, which selects DWGExportConfig.All.
            var sheetOption = ConsumeIntAttribute(taskNode, "sheetoption") ?? 0;

            // Only 0, 1 and 2 are mapped. Any other value, such as the 3 in the sample element,
            // assigns nothing and leaves ExportConfig as the data model was constructed.
            switch (sheetOption)
            {
                case 0: // Model object
                    newTaskMock.ExportConfig = DWGExportConfig.All;
                    break;
                case 1: // Active sheet
                    newTaskMock.ExportConfig = DWGExportConfig.Selected;
                    break;
                case 2: // All sheets
                    newTaskMock.ExportConfig = DWGExportConfig.AllAsSingleFiles;
                    break;
            }

            return new ExportDWGTaskVM(newTaskMock);
        }
    }
}
