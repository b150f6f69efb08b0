/*
 * Turns one legacy "reportDrawingdata" XML element into up to three task nodes under newParent: a
 * file-data block, a drawing-data report task and, when the "deps" attribute is true, a
 * dependencies report. Attributes are read into data models, and each missing flag becomes false.
 * The file block's report name is read after the task parameters are applied to it, and that name
 * is reused by the later blocks. One diagnostics array collected from the element is added to
 * every block. All nodes are linked into newParent directly, so the method itself returns null.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.ObservableCollectionExtensions;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.ReportFileData;
using static BraleNia.Converter.TaskListConverter;
using System.Linq;
using System.Xml;
using ModelProcessor.Tasks.ReportDrawingDataTask;
using ModelProcessor.CommonSource;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks
{
    [LegacyTaskAttribute("reportDrawingdata")]
    internal sealed class ReportDrawingdata : AbsLegacyTask
    {
        protected override AbsTaskNodeVM? ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM newParent,
            MPZTaskListRootVM newTaskList,
            Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // Generic file facts such as model name, version, path, size, date and modified state
            // go into their own model, and an absent "reporter" gives an empty report name.
            var fileData = new ReportFileDataDM
            {
                ReportName = ConsumeStringAttribute(taskNode, "reporter") ?? string.Empty,
                WriteModelName = ConsumeBoolAttribute(taskNode, "mdlname") ?? false,
                WriteModelNameWithoutGeneric = ConsumeBoolAttribute(taskNode, "mdlnameGen") ?? false,
                WriteCommonName = ConsumeBoolAttribute(taskNode, "commonname") ?? false,
                WriteFileVersion = ConsumeBoolAttribute(taskNode, "fileversion") ?? false,
                WriteFileName = ConsumeBoolAttribute(taskNode, "filename") ?? false,
                WritePath = ConsumeBoolAttribute(taskNode, "path") ?? false,
                WriteSize = ConsumeBoolAttribute(taskNode, "filesize") ?? false,
                WriteDate = ConsumeBoolAttribute(taskNode, "filedatum") ?? false,
                WriteIsModified = ConsumeBoolAttribute(taskNode, "modified") ?? false,
            };

            // Parameters are applied before ReportName is read below, so the drawing and
            // dependencies blocks see the name as it stands after ApplyTo.
            var fileBlock = new ReportFileDataVM(fileData);
            taskParameters.ApplyTo(fileBlock);

            // Each drawing flag defaults to false. The "ldsfilterno" integer picks the line
            // display style filter, with 0 to 6 mapping in order from Default to ShadedWithEdges.
            // So 4 gives Shaded, while an absent value or one outside 0..6, such as 9, falls back
            // to Default.
            var taskDM = new ReportDrawingDataTaskDM
            {
                ReportName = fileBlock.ReportName,
                ReportActualSolid = ConsumeBoolAttribute(taskNode, "actmo") ?? false,
                ReportActualSolidSetColumnToFileName = ConsumeBoolAttribute(taskNode, "colbefil") ?? false,
                ReportAllModels = ConsumeBoolAttribute(taskNode, "allmo") ?? false,
                ReportAllModelsNotDisplayed = ConsumeBoolAttribute(taskNode, "allmonodisp") ?? false,
                ReportNumberOfSheets = ConsumeBoolAttribute(taskNode, "nosheets") ?? false,
                ReportNumberOfSheetsPerSize = ConsumeBoolAttribute(taskNode, "nosheets_pss") ?? false,
                ReportNumberOfShownDimensions = ConsumeBoolAttribute(taskNode, "noOfShownDims") ?? false,
                ReportNumberOfViews = ConsumeBoolAttribute(taskNode, "noOfViews") ?? false,
                ReportNumberOfSymbols = ConsumeBoolAttribute(taskNode, "noOfSymbols") ?? false,
                ReportViewLineDisplayStyle = ConsumeBoolAttribute(taskNode, "lds") ?? false,
                ReportViewLineDisplayStyleFilterEnabled = ConsumeBoolAttribute(taskNode, "ldsfilter") ?? false,
                ReportViewLineDisplayStyleFilter = ConsumeIntAttribute(taskNode, "ldsfilterno") is { } ldsFilter ?
                    (ldsFilter switch
                    {
                        0 => ViewLineDisplayStyleFilter.Default,
                        1 => ViewLineDisplayStyleFilter.FollowEnvironment,
                        2 => ViewLineDisplayStyleFilter.HiddenLine,
                        3 => ViewLineDisplayStyleFilter.NoHidden,
                        4 => ViewLineDisplayStyleFilter.Shaded,
                        5 => ViewLineDisplayStyleFilter.Wireframe,
                        6 => ViewLineDisplayStyleFilter.ShadedWithEdges,
                        _ => ViewLineDisplayStyleFilter.Default
                    }) : ViewLineDisplayStyleFilter.Default,
                ReportViewOutsideSheet = ConsumeBoolAttribute(taskNode, "viewsOutside") ?? false,
                ReportDimensionOutsideSheet = ConsumeBoolAttribute(taskNode, "notesOutside") ?? false,
                ReportUsedSymbols = ConsumeBoolAttribute(taskNode, "symbs") ?? false,
                ReportSymbolPaths = ConsumeBoolAttribute(taskNode, "symbolpaths") ?? false,
                ReportDetailNotes = ConsumeBoolAttribute(taskNode, "notes") ?? false,
                ReportDetailNotesFonts = ConsumeBoolAttribute(taskNode, "fonts") ?? false,
                ReportDetailNotesFontsWithoutDefault = ConsumeBoolAttribute(taskNode, "fontsWithoutDefault") ?? false,
                ReportDetailNotesOutsideSheet = ConsumeBoolAttribute(taskNode, "annotOutside") ?? false,
            };

            // The drawing model is wrapped the same way as the file block, and the same task
            // parameters are applied to it.
            var taskBlock = new ReportDrawingDataTaskVM(taskDM);
            taskParameters.ApplyTo(taskBlock);

            // Diagnostics are gathered once, after every attribute except "deps" has been read,
            // and the same array is added to each block so every node carries identical entries.
            var diag = CollectDiagnostics(taskNode).ToArray();
            fileBlock.Diagnostics.AddRange(diag);
            taskBlock.Diagnostics.AddRange(diag);

            // Children are linked in this order: file block, then drawing task, then the optional
            // dependencies block.
            newParent.AddAndLinkChild(fileBlock);
            newParent.AddAndLinkChild(taskBlock);

            // A missing "deps" attribute counts as false and adds nothing. When it is true, a
            // third node that reports all dependencies is created under the same report name.
            bool addDeps = ConsumeBoolAttribute(taskNode, "deps") ?? false;
            if (addDeps)
            {
                var dependenciesDM = new ModelProcessor.Tasks.ReportDependenciesTask.ReportDependenciesTaskDM
                {
                    ReportName = fileBlock.ReportName,
                    ReportAll = true,
                };
                var dependenciesVM = new ModelProcessor.Tasks.ReportDependenciesTask.ReportDependenciesTaskVM(dependenciesDM);
                // This block receives the same diagnostics but, unlike the other two blocks, has
                // no task parameters applied.
                dependenciesVM.Diagnostics.AddRange(diag);
                newParent.AddAndLinkChild(dependenciesVM);
            }

            // Null is returned because every created node was already linked into newParent above.
            return null;
        }
    }
}
