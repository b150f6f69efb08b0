/*
 * View model that exposes the four SetUserVariableDM fields for binding, sending each write
 * through SetDmProperty with the current and new value, plus a Multiline flag that is kept only
 * here.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetUserVariable
{
	[SettingsView(typeof(SetUserVariableView))]
	public sealed class SetUserVariableVM : AbsTaskVM
	{
		private bool _multiline;
		private readonly SetUserVariableDM _dataModel;

		public SetUserVariableVM(SetUserVariableDM dm) : base(dm)
		{
			_dataModel = dm;
			// Starts true when the stored value already contains a line break, and a null value
			// counts as empty. The flag is never written back to the data model.
			_multiline = (_dataModel.Value ?? "").Contains('\n');
		}

		public string Name
		{
			get => _dataModel.Name;
			set => this.SetDmProperty(val => _dataModel.Name = val, Name, value);
		}

		public string Value
		{
			get => _dataModel.Value;
			set => this.SetDmProperty(val => _dataModel.Value = val, Value, value);
		}

		public string IncrementBy
		{
			get => _dataModel.IncrementBy;
			set => this.SetDmProperty(val => _dataModel.IncrementBy = val, IncrementBy, value);
		}

		public bool Increment
		{
			get => _dataModel.Increment;
			set => this.SetDmProperty(val => _dataModel.Increment = val, Increment, value);
		}

		public bool Multiline
		{
			get => _multiline;
			set => SetProperty(ref _multiline, value);
		}
	}
}
