/*
 * Converts a legacy exporttiff task element into a TIFF export task view model. Folder, file name
 * and three flags are read with empty or false defaults, then the numeric printmode attribute
 * picks how sheets are exported.
 */
using ModelProcessor.Tasks.ExportTIFFTask;
using BraleNia.Converter;
using System.Xml;
using Tasks=ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("exporttiff")]
internal sealed class Exporttiff : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		// <task type="exporttiff" name_0="&lt;0&gt;" name_1="&lt;1&gt;" name_2="&lt;2&gt;" printmode="0">
		// <task type="exporttiff" folder="C:\_Data\test\MasterpieceRevOpt_1" varsize="False" overwriteExisting="True" exportname=" háklis+čárka" folderFromModel="False" applyToCurfile="True" printmode="1">

		var result = new ExportTIFFTaskDM() {
			ExportDir = AbsLegacyNode.ConsumeStringAttribute(taskNode, "folder") ?? "",
			ExportFileName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "exportname") ?? "",
			IsOverwriteActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "overwriteExisting") ?? false,
			IsExportToModelDirectoryActive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "folderFromModel") ?? false,
			VariableSize = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "varsize") ?? false
		};

		// A missing printmode counts as 0 and gives CurrentWithoutSheetNo. For example,
		// printmode="1" gives AllSheetsMultipleFiles. A value outside 0 to 2 matches no case, so
		// SheetOptions keeps whatever value ExportTIFFTaskDM starts with.
		switch (AbsLegacyNode.ConsumeIntAttribute(taskNode, "printmode") ?? 0) {
			case 0:
				result.SheetOptions = TIFFSheetOptions.CurrentWithoutSheetNo;
				break;
			case 1:
				result.SheetOptions = TIFFSheetOptions.AllSheetsMultipleFiles;
				break;
			case 2:
				result.SheetOptions = TIFFSheetOptions.CurrentWithSheetNo;
				break;
		}

		// The view model wraps the filled data model.
		return new ExportTIFFTaskVM(result);
	}
}
