/*
 * Exposes the cross-section task's Name pattern and ToggleMode to its settings view; both getters
 * read the wrapped data model and both setters go through SetDmProperty with the current and new
 * value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.ToggleExplodeStateTask;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetCrossSectionTask {
	[SettingsView(typeof(SetCrossSectionTaskView))]
	public sealed class SetCrossSectionTaskVM : AbsTaskVM {
		private readonly SetCrossSectionTaskDM _dm;

		public SetCrossSectionTaskVM(SetCrossSectionTaskDM dm) : base(dm) {
			_dm = dm;
		}

		public override SetCrossSectionTaskDM DataModel => _dm;

		public RegexValue Name {
			get => _dm.Name;
			set => SetDmProperty(val => _dm.Name = val, Name, value);
		}

		public ToggleMode Mode {
			get => _dm.Mode;
			set => SetDmProperty(val => _dm.Mode = val, Mode, value);
		}
	}
}
