/*
 * Converts a legacy "exportStep" task element into an ExportStepTaskVM. It copies folder, file and
 * folderFromModel and uses "config" as the export profile.
 */
using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.ExportStepTask;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    // <task command="exportStep" folder="exportsDat" file="bbb" folderFromModel="false" schema="Auto detect" config="ap_214_business_rules" part="all" />
    [LegacyTask("exportStep")]
    internal sealed class ExportStep : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
                                                    TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        {
            // Overwrite is fixed to false, and the sample's schema and part attributes are not
            // carried into the ExportStepTaskDM. Missing folder, file or config become empty
            // strings, so the sample gives profile "ap_214_business_rules".
            var newTaskMock = new ExportStepTaskDM
            {
                ExportDir = ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = false,
                IsExportToModelDirectoryActive = ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
                ExportProfile = ConsumeStringAttribute(taskNode, "config") ?? "",
            };
            return new ExportStepTaskVM(newTaskMock);
        }
    }
}
