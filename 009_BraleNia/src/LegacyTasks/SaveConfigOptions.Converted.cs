/*
 * Converts a legacy 'saveConfigOptions' task into a task that saves configuration entries to user
 * variables. The config name comes from savename and the keys from configSetting child elements.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SaveConfigToUservariablesTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'saveConfigOptions'
/// </summary>
[LegacyTask("saveConfigOptions")]
[UsedImplicitly]
internal sealed class SaveConfigOptions : AbsLegacyTask {
	protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
		TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {

		SaveConfigToUservariablesTaskVM newTask = new SaveConfigToUservariablesTaskVM(new SaveConfigToUservariablesTaskDM());

		 newTask.ConfigName = ConsumeStringAttribute(taskNode, "savename")??"";

		// The keys collection is emptied first, so it holds only entries read from the legacy node
		// and none of the defaults the new view model may start with.
		newTask.Keys.Clear();

		ObservableCollection<RegexValue> newKeys = newTask.Keys;
		// The collection is passed with in, so the helper cannot replace it and can only change
		// the view model's own instance.
		ConsumeAllSubnodes(in newKeys, taskNode, "configSetting", "name", '_');
		
		return newTask;
	}
}
