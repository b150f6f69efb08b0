/*
 * View model that forwards its bindable collection of table entries to the wrapped data model
 * instead of storing it.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.DeleteTableTask {
	[SettingsView(typeof(DeleteTableTaskView))]
	public sealed class DeleteTableTaskVM : AbsTaskVM {
		DeleteTableTaskDM api;

		public DeleteTableTaskVM(DeleteTableTaskDM dm) : base(dm) {
			api = dm;
		}

		public ObservableCollection<RegexValueQuadruple> Tables {
			get => api.Tables;
			// Hands the write to SetDmProperty with the current and new value.
			set => SetDmProperty(v => api.Tables = v, Tables, value);
		}
	}
}
