/*
 * Converts a legacy "exportparasolid" task element into an ExportParasolidTaskVM. It copies
 * folder, file and folderFromModel and uses the "config" attribute as the export profile.
 */
using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ExportParasolidTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    // <task command="exportparasolid" folder="" file="_" folderFromModel="false" config="exportparasolid10_0" />
    [LegacyTask("exportparasolid")]
    internal sealed class Exportparasolid : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode, 
            AbsTaskGroupVM? newParent, 
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope, 
            TaskParams taskParameters, 
            IChildrenConverter childrenConverter)
        {
            // Overwrite is always set to false, whatever the element holds. Missing folder, file
            // or config become empty strings, so the sample yields profile "exportparasolid10_0"
            // with an empty folder and file "_".
            var newTaskMock = new ExportParasolidTaskDM
            { 
                // Basic configuration
                ExportDir = AbsLegacyNode.ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = false,
                IsExportToModelDirectoryActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
                ExportProfile = AbsLegacyNode.ConsumeStringAttribute(taskNode, "config") ?? ""
            };
            return new ExportParasolidTaskVM(newTaskMock);
        }

    }
}
