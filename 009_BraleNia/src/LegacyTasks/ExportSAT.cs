using System;
using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.ExportSATTask;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    // <task command="exportsat" file="_" overwriteExisting="false" folder="" folderFromModel="false" config="acis20" part="all" />     // export sat
    // <task command="exportsat" quilts="true" overwriteExisting="false" folder="" file="_" folderFromModel="false" config="acis20" part="all" />      // keep this version
    // <task command="exportsat" folder="flatdata" file="bbb" folderFromModel="false" config="acis20" part="selectedobjects" assemblyConfig="flat file" quilts="false" solids="false" />
    // <task command="exportsat" folder="flatdata" file="bbb" folderFromModel="false" config="acis20" part="selectedobjects" assemblyConfig="single file" quilts="false" solids="false" />
    // <task command="exportsat" folder="flatdata" file="bbb" folderFromModel="false" config="acis20" part="selectedobjects" assemblyConfig="multi files" quilts="false" solids="false" />
    // <task command="exportsat" folder="flatdata" file="bbb" folderFromModel="false" config="acis20" part="selectedobjects" assemblyConfig="assembly parts" quilts="false" solids="false" />
    [LegacyTask("exportsat")]
    internal sealed class Exportsat : AbsLegacyTask
    {
        /// <summary>
        /// Maps "exportsat". Only the flat file layout produces a distinct value. Every other
        /// assemblyConfig keeps the FlatFile initial value.
        /// </summary>
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
                                                    TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        {
            // Version MPZ 11 - TASK MOCK DATA
            SATAssyConfig assyConfig = SATAssyConfig.FlatFile;
            // A missing assemblyConfig reads as an empty string and matches no case.
            switch (ConsumeStringAttribute(taskNode, "assemblyConfig") ?? "")
            {
                case "flat file": assyConfig = SATAssyConfig.FlatFile; break;
                // The single file, multi files and assembly parts cases do nothing, so assyConfig
                // stays FlatFile for them.
                case "single file": break;
                case "multi files": break;
                case "assembly parts": break;
            }
            // The assembly layout is resolved before the DM is built, so AssemblyConfig can be set
            // in the initializer.
            var newTaskMock = new ExportSATTaskDM
            {
                // Only values that are not ignored
                ExportDir = ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = false,
                IsExportToModelDirectoryActive = ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
                ExportProfile = ConsumeStringAttribute(taskNode, "config") ?? "",
                ExportQuilts = ConsumeBoolAttribute(taskNode, "quilts") ?? true,
                ExportSolids = ConsumeBoolAttribute(taskNode, "solids") ?? false,
                AssemblyConfig = assyConfig,
                
            };

            // Quilts default to true and solids to false, and overwrite is always off. The part
            // attribute is not read.
            return new ExportSATTaskVM(newTaskMock);
        }


    }
}
