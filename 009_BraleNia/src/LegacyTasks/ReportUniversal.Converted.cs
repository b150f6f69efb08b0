/*
 * Converts a legacy 'reportUniversal' task element into a universal report task. Four string
 * attributes on the task node set the name, the column title and the true and false result texts.
 * An optional reportFilter child then supplies the exclude flag and one scope flag per model kind.
 * If that child has its own filter element, a condition filter is also converted through
 * FilterConverter. The nested AttributeKeys constants hold every attribute and element name read
 * here.
 */
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ReportUniversal;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'reportUniversal'
/// </summary>
[LegacyTask("reportUniversal")]
[UsedImplicitly]
internal sealed class ReportUniversal:AbsLegacyTask {
	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		ReportUniversalTaskDM result = new ReportUniversalTaskDM {
			ReportName = ConsumeStringAttribute(taskNode, AttributeKeys.ReportName) ?? "",
			ReportColumnTitle = ConsumeStringAttribute(taskNode, AttributeKeys.ReportTitle) ?? "",
			ReportValueTrue = ConsumeStringAttribute(taskNode, AttributeKeys.ReportIssueResultTrue) ?? "",
			ReportValueFalse = ConsumeStringAttribute(taskNode, AttributeKeys.ReportIssueResultFalse) ?? ""
		};

		// XmlElement's string indexer returns the first child element with that name, or null.
		// Without a reportFilter child, the filter properties keep the data model's defaults.
		XmlElement? filterNode = taskNode[AttributeKeys.ReportFilter];
		if (filterNode is not null) {
			bool forExcludeFlag = ConsumeBoolAttribute(filterNode, AttributeKeys.ByReportFilterScope) ?? false;
			bool forPrtFlag = ConsumeBoolAttribute(filterNode, AttributeKeys.ByFilterOnPrt) ?? false;
			bool forAsmFlag = ConsumeBoolAttribute(filterNode, AttributeKeys.ByFilterOnAsm) ?? false;
			bool forDrwFlag = ConsumeBoolAttribute(filterNode, AttributeKeys.ByFilterOnDrw) ?? false;
			// The forEF flag becomes the enabled switch for the condition filter.
			result.ReportConditionFilterEnabled = forExcludeFlag;
			// The scope lists Part, Assembly and Drawing in that order, each enabled by its own
			// attribute. For example, forPRT true with the other two missing enables only Part.
			result.ReportConditionModelScope =
			[
				new(CreoModelKind.Part) { IsEnabled = forPrtFlag },
				new(CreoModelKind.Assembly) { IsEnabled = forAsmFlag },
				new(CreoModelKind.Drawing) { IsEnabled = forDrwFlag },
			];
			// The filter converter uses the children converter's logger, so its messages go to the
			// same log.
			FilterConverter filterConverter = new FilterConverter(childrenConverter.Logger);
			XmlElement? filterChild = filterNode[AttributeKeys.Filter];
			if (filterChild is not null) {
				// The null-forgiving operator assumes Convert yields a result for a present filter
				// element. Only the root's data model is stored.
				result.ReportConditionFilter = filterConverter.Convert(filterChild)!.FilterRoot.DataModel;
			}
		}
		return new ReportUniversalTaskVM(result);
	}

	private static class AttributeKeys {
		public const string ByReportFilterScope = "forEF";
		public const string ByFilterOnPrt = "forPRT";
		public const string ByFilterOnAsm = "forASM";
		public const string ByFilterOnDrw = "forDRW";
		public const string ReportFilter = "reportFilter";
		public const string Filter = "filter";
		public const string ReportName = "reporter";
		public const string ReportTitle = "title";
		public const string ReportIssueResultTrue = "trueissue";
		public const string ReportIssueResultFalse = "falseissue";
	}
}
