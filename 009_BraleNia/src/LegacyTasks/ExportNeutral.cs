/*
 * Converts a legacy "exportNeutral" task element into an ExportNeutralTaskVM. It carries folder,
 * file and folderFromModel across and turns the "config" attribute into the export profile.
 */
using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ExportNeutralTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    // <task command="exportNeutral" folder="exportsDat" file="Document_10/CREO_44_PALLET" config="exportneutracad" folderFromModel="false" />
    [LegacyTask("exportNeutral")]
    internal sealed class ExportNeutral : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        {
            // Overwrite is fixed to false regardless of the element. A missing config leaves
            // ExportProfile empty, while the sample element gives "exportneutracad".
            var newTaskMock = new ExportNeutralTaskDM
            {
                ExportDir = AbsLegacyNode.ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = false,
                IsExportToModelDirectoryActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
                ExportProfile = AbsLegacyNode.ConsumeStringAttribute(taskNode, "config") ?? ""
            };
            return new ExportNeutralTaskVM(newTaskMock);
        }

    }
}
