/*
 * Turns a legacy openCSVReport element into a report definition task with a CSV file format.
 * Instead of placing a node in the task tree, it registers the report in the task list's resources
 * and returns null. CSV details are read first. Report settings follow, then shared parameters and
 * collected diagnostics are attached to the report before it is linked.
 */
using ModelProcessor.CommonSource.AbsFileFormats;
using ModelProcessor.CommonSource.ObservableCollectionExtensions;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportDefinitionTask;
using ModelProcessor.Tasks.ReportDefinitionTask.FileFormats;
using BraleNia.Converter;
using System;
using System.Collections.Generic;
using System.Xml;
using CSVFileFormatDM = ModelProcessor.Tasks.ReportDefinitionTask.FileFormats.CSVFileFormatDM;
using Tasks = ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("openCSVReport")]
internal sealed class OpenCSVReport : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		// <task type="openCSVReport" name="Report0_1659277114236" addcol="False" fnfirst="False" newRowAtNewModel="False" overwrite="False" sep="sem" winUnix="False" OutputOK="False" applyToCurfile="True"/>
		// <task type="openCSVReport" file="C:\_Data\test\TestCMDLine.csv" name="TestCMDLine" changecomma="False" overwrite="True" applyToCurfile="False" fnfirst="False" sep="sem" newRowAtNewModel="False" winUnix="True" addcol="False"/>

		var parsedCSV = new CSVFileFormatDM() {
			LineBreak = (AbsLegacyNode.ConsumeBoolAttribute(taskNode, "winUnix") ?? false) ? LineBreak.Linux : LineBreak.Windows,
			CharSet = (AbsLegacyNode.ConsumeBoolAttribute(taskNode, "charsetUTF") ?? false) ? CharSet.UTF8 : CharSet.Iso88591,
			SeparatorChar = (AbsLegacyNode.ConsumeStringAttribute(taskNode, "sep") ?? "sem") switch {
				"sem" => SeparatorChar.Semicolon,
				"com" => SeparatorChar.Comma,
				var x => throw new FormatException($"Unknown separator: {x}") // make switch expression exhaustive
			},
			SeparateModelsByEmptyLine = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "newRowAtNewModel") ?? false,
			ReplaceDecimalDotByComma = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "changecomma") ?? false
		};
		// Reports are always saved to the client. Append is the inverse of overwrite, and a
		// missing overwrite counts as true. For example, overwrite="False" gives Append true,
		// while a missing attribute gives Append false.
		var newReport = new ReportDefinitionTaskDM() {
			ReportFileName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "file") ?? "",
			FileFormat = parsedCSV,
			ReportName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "name") ?? "",
			SaveReportTo = SaveTo.Client,
			IncludeFileNameInReport = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "fnfirst") ?? false,
			OpenReportAfterExecute = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "openAfterCreation") ?? false,
			Append = !(AbsLegacyNode.ConsumeBoolAttribute(taskNode, "overwrite") ?? true)
		};
		var parsed = new ReportDefinitionTaskVM(newReport);
		// The report gets the shared task parameters and the element's diagnostics here, because
		// it is never returned to the caller.
		taskParameters.ApplyTo(parsed);
		parsed.Diagnostics.AddRange(CollectDiagnostics(taskNode));
		newTaskList.TaskResources.AddAndLinkChild(parsed);

		// Returns null, so the legacy task leaves no node at its position in the converted tree.
		// The report lives only in TaskResources.
		return null;
	}
}
