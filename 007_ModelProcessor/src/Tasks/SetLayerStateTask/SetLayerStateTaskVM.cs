/*
 * Exposes the layer-state task's Name pattern to its settings view; reads come from the wrapped
 * data model and writes go through SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetLayerStateTask
{
	[SettingsView(typeof(SetLayerStateTaskView))]
	public sealed class SetLayerStateTaskVM : AbsTaskVM
	{
		private readonly SetLayerStateTaskDM _dm;

		public SetLayerStateTaskVM(SetLayerStateTaskDM dm) : base(dm)
		{
			_dm = dm;
		}

		public override SetLayerStateTaskDM DataModel => _dm;

		public RegexValue Name
		{
			get => _dm.Name;
			set => SetDmProperty(val => _dm.Name = val, Name, value);
		}
	}
}
