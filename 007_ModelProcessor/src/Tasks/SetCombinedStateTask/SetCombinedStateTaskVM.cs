using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetCombinedStateTask {
	[SettingsView(typeof(SetCombinedStateTaskView))]
	public sealed class SetCombinedStateTaskVM : AbsTaskVM {
		/// <summary>
		/// Typed as the concrete model so DataModel can return it. Name is read from it on every
		/// access.
		/// </summary>
		private readonly SetCombinedStateTaskDM _dm;

		public SetCombinedStateTaskVM(SetCombinedStateTaskDM dm) : base(dm) {
			_dm = dm;
		}

		public override SetCombinedStateTaskDM DataModel => _dm;

		public RegexValue Name {
			get => _dm.Name;
			set => SetDmProperty(val => _dm.Name = val, Name, value);
		}
	}
}
