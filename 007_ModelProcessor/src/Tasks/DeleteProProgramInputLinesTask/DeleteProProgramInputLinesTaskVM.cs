/*
 * View model exposing its data model's input-line patterns. The getter returns the data model's
 * own collection, so adding or removing patterns changes it in place; only replacing the whole
 * collection goes through SetDmProperty.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteProProgramInputLinesTask {
	[SettingsView(typeof(DeleteProProgramInputLinesTaskView))]
	public sealed class DeleteProProgramInputLinesTaskVM : AbsTaskVM {
		private readonly DeleteProProgramInputLinesTaskDM _dataModel;

		public DeleteProProgramInputLinesTaskVM(DeleteProProgramInputLinesTaskDM dm) : base(dm) {
			_dataModel = dm;
		}

		public override DeleteProProgramInputLinesTaskDM DataModel => _dataModel;

		public ObservableCollection<RegexValue> Lines {
			get => _dataModel.Lines;
			set => SetDmProperty(val => _dataModel.Lines = val, Lines, value);
		}
	}
}
