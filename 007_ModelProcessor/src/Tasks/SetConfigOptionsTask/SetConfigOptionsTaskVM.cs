/*
 * Exposes the config-options task's Config collection of RegexValueTuple rows to its settings
 * view; the getter returns the data model's own collection, and replacing it goes through
 * SetDmProperty.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.SetConfigOptionsTask {
	[SettingsView(typeof(SetConfigOptionsTaskView))]
	public sealed class SetConfigOptionsTaskVM : AbsTaskVM {
		private readonly SetConfigOptionsTaskDM _dm;

		public SetConfigOptionsTaskVM(SetConfigOptionsTaskDM dm) : base(dm) {
			_dm = dm;
		}

		public override SetConfigOptionsTaskDM DataModel => _dm;

		public ObservableCollection<RegexValueTuple> Config {
			get => _dm.Config;
			set => SetDmProperty(val => _dm.Config = val, Config, value);
		}
	}
}
