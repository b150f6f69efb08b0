/*
 * View model exposing CheckShowOption for binding; it reads from the data model and writes through
 * SetDmProperty with the current and new value.
 */
using ModelProcessor.Tasks.Attributes;
namespace ModelProcessor.Tasks.ShowDrawingFormatTask
{
	[SettingsView(typeof(ShowDrawingFormatTaskView))]
	public sealed class ShowDrawingFormatTaskVM : AbsTaskVM
	{
		private ShowDrawingFormatTaskDM dm;

		public ShowDrawingFormatTaskVM(ShowDrawingFormatTaskDM dm) : base(dm)
		{
			this.dm = dm;
		}

		public bool CheckShowOption
		{
			get => dm.CheckShowOption;
			set => this.SetDmProperty(val => dm.CheckShowOption = val, CheckShowOption, value);
		}
	}
}
