using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ExportJPGTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    // <task command="exportjpg" folder="" exportname="_" overwriteExisting="false" folderFromModel="false" width="640" height="480" />
    [LegacyTask("exportjpg")]
    internal sealed class Exportjpg : AbsLegacyTask
    {
        /// <summary>
        /// Maps "exportjpg". Here overwrite defaults to false, unlike the DWG and DXF tasks.
        /// </summary>
        protected override AbsTaskNodeVM ConvertTask(
          XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
          TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        {
            // The file name comes from "exportname", not "file". Width and height stay strings and
            // default to 640 by 480 when absent.
            var newTaskMock = new ExportJPGTaskDM
            {
                ExportDir = AbsLegacyNode.ConsumeStringAttribute(taskNode, "folder") ?? "",
                // Notice that the export name attribute is inconsistent with the other tasks, so we need to map it to the correct attribute name in the new format
                ExportFileName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "exportname") ?? "",
                IsOverwriteActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "overwriteExisting") ?? false,
                IsExportToModelDirectoryActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
                Width = AbsLegacyNode.ConsumeStringAttribute(taskNode, "width") ?? "640",
                Height = AbsLegacyNode.ConsumeStringAttribute(taskNode, "height") ?? "480"
            };
            // Width and height are not range-checked. Any text in those attributes passes straight
            // through to the new task.
            return new ExportJPGTaskVM(newTaskMock);
        }
    }
}
