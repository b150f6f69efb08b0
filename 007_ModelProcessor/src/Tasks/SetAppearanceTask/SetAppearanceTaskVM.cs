/*
 * Exposes the appearance task's InScope and AppearanceName to the settings view, reading straight
 * from the wrapped data model and sending every write through SetDmProperty together with the
 * current value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.SetAppearanceFromRGBTask;

namespace ModelProcessor.Tasks.SetAppearanceTask {
	[SettingsView(typeof(SetAppearanceTaskView))]
	public sealed class SetAppearanceTaskVM : AbsTaskWithFeatureFilterVM {
		private readonly SetAppearanceTaskDM _dm;

		public SetAppearanceTaskVM(SetAppearanceTaskDM dm) : base(dm) {
			_dm = dm;
		}

		public override SetAppearanceTaskDM DataModel => _dm;

		public SetAppearanceScope InScope {
			get => _dm.InScope;
			set => SetDmProperty(val => _dm.InScope = val, InScope, value);
		}

		public string AppearanceName {
			get => _dm.AppearanceName;
			set => SetDmProperty(val => _dm.AppearanceName = val, AppearanceName, value);
		}
	}
}
