/*
 * Converts a legacy "exportpdf" task element into an ExportPDFTaskVM. Only folder, file,
 * overwriteExisting, folderFromModel and profile are copied into the ExportPDFTaskDM. The other
 * attributes in the longer sample, such as quality, sheetoption or startTab, do not reach the new
 * task.
 */
using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ExportPDFTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    // <task command="exportpdf" folder="" file="_" folderFromModel="true" overwriteExisting="false" />
    // <task command="exportpdf" folder="" file="_" folderFromModel="false" overwriteExisting="false" archive="false" quality="300" fonts="true" layers="true" sheetoption="Active sheet" startTab="3" endTab="5" profile="MULTI_PAGE_COLOR_NOTE" />
    [LegacyTask("exportpdf")]
    internal sealed class Exportpdf : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode, 
            AbsTaskGroupVM? newParent, 
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope, 
            TaskParams taskParameters, 
            IChildrenConverter childrenConverter)
        {
            // Absent flags default to false for both overwrite and model-directory export, and an
            // absent profile becomes an empty string. The second sample gives profile
            // "MULTI_PAGE_COLOR_NOTE".
            var newTaskMock = new ExportPDFTaskDM
            {
                ExportDir = AbsLegacyNode.ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "overwriteExisting") ?? false,
                IsExportToModelDirectoryActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
                ExportProfile = AbsLegacyNode.ConsumeStringAttribute(taskNode, "profile") ?? ""
            };

            return new ExportPDFTaskVM(newTaskMock);
        }
    }
}
