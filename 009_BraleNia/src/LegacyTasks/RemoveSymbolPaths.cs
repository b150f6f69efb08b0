/*
 * Converts a legacy "removeSymbolPaths" XML element into a remove-symbol-path task whose only
 * setting is a regex filter.
 */
namespace BraleNia.LegacyTasks;

using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.RemoveSymbolPath;
using ModelProcessor.Tasks.TaskGroup;
using System.Xml;

[LegacyTask("removeSymbolPaths")]
internal sealed class RemoveSymbolPaths : AbsLegacyTask
{

	protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
	{
		// If the filter helper yields null, a default-constructed regex value is used, so Value is
		// never left null.
		RemoveSymbolPathTaskDM dm = new() { Value = ConsumeRegexValueAttribute(taskNode, "filter") ?? new() };
		return new RemoveSymbolPathTaskVM(dm);
	}

}
