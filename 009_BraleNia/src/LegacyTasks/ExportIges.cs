/*
 * Converts a legacy "exportiges" task element into an IGES export task. Folder, file and the four
 * geometry flags come from attributes, while overwrite and export-to-model-directory are fixed
 * values rather than read. The assemblyConfig text is then matched to an IgesAssyConfig value
 * before the data model is wrapped in an ExportIGESTaskVM.
 */
using System;
using System.Xml;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.ExportIGESTask;
using ModelProcessor.CommonSource.MPZViewModels;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("exportiges")]
    internal sealed class Exportiges : AbsLegacyTask
    {
        /// <summary>
        /// Each geometry flag defaults to false when its read yields null. An element naming none
        /// of solids, quilts, surfaces or wireframe therefore produces a task with all four off.
        /// </summary>
        protected override AbsTaskNodeVM ConvertTask(
         XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
         TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
        {
            // Version MPZ 11 - TASK MOCK DATA
            //<task command="exportiges" folder="" file="_" solids="false" quilts="true" surfaces="false" wireframe="false" assemblyConfig="flat file" />
            //<task command="exportiges" folder="" file="_" solids="false" quilts="true" surfaces="false" wireframe="false" assemblyConfig="multi files" />
            //<task command="exportiges" folder="" file="_" solids="false" quilts="true" surfaces="false" wireframe="false" assemblyConfig="assembly parts" />

            var newTaskMock = new ExportIGESTaskDM
            {
                ExportDir = AbsLegacyNode.ConsumeStringAttribute(taskNode, "folder") ?? "",
                ExportFileName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "file") ?? "",
                IsOverwriteActive = true,
                IsExportToModelDirectoryActive = false,

                ExportQuilts = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "quilts") ?? false,
                ExportSolids = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "solids") ?? false,
                ExportSurfaces = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "surfaces") ?? false,
                ExportWireframe = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "wireframe") ?? false,
            };

            // The match is exact and case-sensitive, so "Flat File" or a value with a trailing
            // space does not hit the first case.
            switch (AbsLegacyNode.ConsumeStringAttribute(taskNode, "assemblyConfig"))
            {
                case "flat file": newTaskMock.AssemblyConfig = IgesAssyConfig.FlatFile; break;
                case "multi files": newTaskMock.AssemblyConfig = IgesAssyConfig.MultiFiles; break;
                case "assembly parts": newTaskMock.AssemblyConfig = IgesAssyConfig.AssemblyParts; break;
                // A missing or unrecognised assemblyConfig also yields FlatFile, so every path
                // assigns AssemblyConfig.
                default: newTaskMock.AssemblyConfig = IgesAssyConfig.FlatFile; break;
            }

            return new ExportIGESTaskVM(newTaskMock);
        }
    }
}
