/*
 * Converts a legacy "exportdxf" task element into an ExportDXFTaskVM by copying the folder, file,
 * overwriteExisting and folderFromModel attributes into an ExportDXFTaskDM.
 */
using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ExportDXFTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    // <task command="exportdxf" folder="flatdata" file="fffff" folderFromModel="false" overwriteExisting="true" />
    [LegacyTask("exportdxf")]
    internal sealed class Exportdxf : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode, 
            AbsTaskGroupVM? newParent, 
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope, 
            TaskParams taskParameters, 
            IChildrenConverter childrenConverter)
        {
            // When a read yields null, the folder and file fall back to empty strings, overwrite
            // to on and model-directory export to off. The sample element gives folder "flatdata",
            // file "fffff", overwrite true and folderFromModel false.
            var newTaskMock = new ExportDXFTaskDM
            {
                ExportDir = AbsLegacyNode.ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "overwriteExisting") ?? true,
                IsExportToModelDirectoryActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
            };
            return new ExportDXFTaskVM(newTaskMock);
        }
    }
}
