/*
 * Converts a legacy "exportProductView" task element into a Creo View export task. Folder, file
 * and folderFromModel fill an ExportCreoViewTaskDM, the exportas extension chooses the file kind,
 * and the result is wrapped in an ExportCreoViewTaskVM.
 */
using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ExportCreoViewTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    // <task command="exportProductView" folder="_" file="productView" config="false" exportas=".edz" folderFromModel="false" />
    [LegacyTask("exportProductView")]
    internal sealed class ExportProductView : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        {
            // Overwrite is set to true unconditionally.
            var newTaskMock = new ExportCreoViewTaskDM
            {
                ExportDir = ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = true,
                IsExportToModelDirectoryActive = ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
            };

            var exportAs = ConsumeStringAttribute(taskNode, "exportas");
            // Matching is exact, including the leading dot and lower case, so "edz" without a dot
            // or ".EDZ" reaches the default. A null from a missing attribute also reaches the
            // default, since a switch on null matches no string case.
            switch (exportAs)
            {
                case ".ed": newTaskMock.CreoViewFileKind = CreoViewKind.ED; break;
                case ".edz": newTaskMock.CreoViewFileKind = CreoViewKind.EDZ; break;
                case ".pvs": newTaskMock.CreoViewFileKind = CreoViewKind.PVS; break;
                case ".pvz": newTaskMock.CreoViewFileKind = CreoViewKind.PVZ; break;
                default: newTaskMock.CreoViewFileKind = CreoViewKind.EDZ; break; // Default fallback
            }

            return new ExportCreoViewTaskVM(newTaskMock);
        }
    }
}
