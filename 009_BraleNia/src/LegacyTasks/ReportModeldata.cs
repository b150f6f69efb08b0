/*
 * Turns a legacy "reportModeldata" element into two nodes under newParent: a file-data block with
 * the generic file facts, and a model-data report task with accuracy, tolerance, units, feature
 * counts and similar flags. The file block gets the task parameters first, and its report name is
 * then reused for the task block. Both blocks share one diagnostics array collected from the
 * element. Because they are linked directly, the method returns null.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.ObservableCollectionExtensions;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.ReportFileData;
using static BraleNia.Converter.TaskListConverter;
using System.Linq;
using System.Xml;
using BraleNia.Converter;
using ModelProcessor.Tasks.ReportModelData;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("reportModeldata")]
    internal sealed class ReportModeldata : AbsLegacyTask
    {
        protected override AbsTaskNodeVM? ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM newParent,
            MPZTaskListRootVM newTaskList,
            Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // Reads the shared file attributes; each absent flag becomes false and an absent
            // "reporter" becomes an empty name.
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

            var fileBlock = new ReportFileDataVM(fileData);
            taskParameters.ApplyTo(fileBlock);

            // ReportName is read from fileBlock after ApplyTo, so any name set there flows into
            // the task. "xFeats" stays a string and defaults to "0" when absent, and the "mass"
            // attribute feeds WriteUsedDensity.
            var taskDM = new ReportModelDataDM
            {
                ReportName = fileBlock.ReportName,
                WriteAccuracy = ConsumeBoolAttribute(taskNode, "accuracy") ?? false,
                WriteTolerance = ConsumeBoolAttribute(taskNode, "tol") ?? false,
                WriteUnitSystem = ConsumeBoolAttribute(taskNode, "unitsystem") ?? false,
                WriteNumberOfFeatures = ConsumeBoolAttribute(taskNode, "noOfFeats") ?? false,
                WriteFlexibleFeatures = ConsumeBoolAttribute(taskNode, "flexFeats") ?? false,
                WriteFirstNumberFeatureTypes = ConsumeBoolAttribute(taskNode, "fnt") ?? false,
                NumberFeatureTypesToWrite = ConsumeStringAttribute(taskNode, "xFeats") ?? "0",
                WriteCrossSections = ConsumeBoolAttribute(taskNode, "xsec") ?? false,
                WritePattern = ConsumeBoolAttribute(taskNode, "pattern") ?? false,
                WriteGenericName = ConsumeBoolAttribute(taskNode, "generic") ?? false,
                WriteSimplifiedRepresentations = ConsumeBoolAttribute(taskNode, "simprep") ?? false,
                WriteRegenerationFeedback = ConsumeBoolAttribute(taskNode, "featregen") ?? false,
                WriteUsedDensity = ConsumeBoolAttribute(taskNode, "mass") ?? false,
            };

            var taskBlock = new ReportModelDataVM(taskDM);
            // "deps" is read and its value discarded, so no dependencies block is built here; the
            // read happens before CollectDiagnostics below.
            _ = ConsumeBoolAttribute(taskNode, "deps");
            taskParameters.ApplyTo(taskBlock);

            // One array of diagnostics is added to both blocks, so each carries the same entries.
            var diag = CollectDiagnostics(taskNode).ToArray();
            fileBlock.Diagnostics.AddRange(diag);
            taskBlock.Diagnostics.AddRange(diag);

            // The file block is linked first, then the task block.
            newParent.AddAndLinkChild(fileBlock);
            newParent.AddAndLinkChild(taskBlock);

            // Null is returned because both nodes are already linked into newParent.
            return null;
        }
    }
}
