using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ExportSTLTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    // <task command="exportStl" folder="exportsDat" file="bbb" folderFromModel="false" overwriteExisting="false" ascii="0" config="ap_214_business_rules" part="all" />
    [LegacyTask("exportStl")]
    internal sealed class ExportStl : AbsLegacyTask
    {
        /// <summary>
        /// Maps "exportStl". An "ascii" code of 1 gives ASCII; any other integer, or a missing
        /// attribute, gives Binary.
        /// </summary>
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
                                                    TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        {
            // The overwriteExisting attribute is present in the legacy data but is ignored here,
            // because overwrite is always set to false.
            var newTaskMock = new ExportSTLTaskDM
            { 
                ExportDir = ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = false,
                IsExportToModelDirectoryActive = ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
                ExportProfile = ConsumeStringAttribute(taskNode, "config") ?? "",
                OutputMode = (ConsumeIntAttribute(taskNode, "ascii") ?? 0) == 1
                    ? ModelProcessor.Tasks.ExportSTLTask.STLOutputMode.ASCII
                    : ModelProcessor.Tasks.ExportSTLTask.STLOutputMode.Binary,
            };
            // With the sample value ascii="0", the converted task is written as Binary.
            return new ExportSTLTaskVM(newTaskMock);
        }
    }
}
