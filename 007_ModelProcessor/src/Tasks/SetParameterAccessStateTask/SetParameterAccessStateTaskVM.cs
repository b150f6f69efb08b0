/*
 * Exposes the parameter-access task's Name pattern and AccessState to its settings view; both read
 * the wrapped data model and both write through SetDmProperty with the current and new value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetParameterAccessStateTask
{
	[SettingsView(typeof(SetParameterAccessStateTaskView))]
	public sealed class SetParameterAccessStateTaskVM : AbsTaskVM
	{
		private readonly SetParameterAccessStateTaskDM _dm;

		public SetParameterAccessStateTaskVM(SetParameterAccessStateTaskDM dm) : base(dm)
		{
			_dm = dm;
		}

		public override SetParameterAccessStateTaskDM DataModel => _dm;

		public RegexValue Name
		{
			get => _dm.Name;
			set => SetDmProperty(val => _dm.Name = val, Name, value);
		}

		public AccessState AccessState
		{
			get => _dm.AccessState;
			set => SetDmProperty(val => _dm.AccessState = val, AccessState, value);
		}
	}
}
