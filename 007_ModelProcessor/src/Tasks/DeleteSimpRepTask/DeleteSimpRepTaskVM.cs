/*
 * View model exposing its data model's name patterns. List edits act on the data model's own
 * collection, while assigning a new collection goes through SetDmProperty.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteSimpRepTask {
	[SettingsView(typeof(DeleteSimpRepTaskView))]
	public sealed class DeleteSimpRepTaskVM : AbsTaskVM {
		private readonly DeleteSimpRepTaskDM _dataModel;

		public DeleteSimpRepTaskVM(DeleteSimpRepTaskDM dm) : base(dm) {
			_dataModel = dm;
		}

		public override DeleteSimpRepTaskDM DataModel => _dataModel;

		public ObservableCollection<RegexValue> Names {
			get => _dataModel.Names;
			set => SetDmProperty(val => _dataModel.Names = val, Names, value);
		}
	}
}
