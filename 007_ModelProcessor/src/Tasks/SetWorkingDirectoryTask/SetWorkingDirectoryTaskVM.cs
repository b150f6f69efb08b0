/*
 * View model exposing WorkingDir for binding; reads go straight to the data model, and writes go
 * through SetDmProperty with the old and new value.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetWorkingDirectoryTask
{
	[SettingsView(typeof(SetWorkingDirectoryTaskView))]
	public sealed class SetWorkingDirectoryTaskVM : AbsTaskVM
	{
		private SetWorkingDirectoryTaskDM _dataModel;

		public SetWorkingDirectoryTaskVM(SetWorkingDirectoryTaskDM dm) : base(dm)
		{
			_dataModel = dm;
		}

		public string WorkingDir
		{
			get => _dataModel.WorkingDir;
			set => this.SetDmProperty(val => _dataModel.WorkingDir = val, WorkingDir, value);
		}
	}
}
