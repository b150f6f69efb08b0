/*
 * View model for the user-input task. It wraps the data model's dialog tree in a view-model tree
 * built by the UserInputDialogManager singleton, and updates dm.Dialog whenever Dialog is
 * replaced.
 */
using System.Runtime.CompilerServices;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask
{
	/// <summary>
	/// Qualified with Attributes because the imported UserInputDialogEditor namespace has its own
	/// SettingsViewAttribute.
	/// </summary>
	[Attributes.SettingsView(typeof(SetUserVariableFromUserInputTaskView))]
	public sealed class SetUserVariableFromUserInputTaskVM : AbsTaskVM
	{
		private AbsUserInputDialogElementVM _dialogVm;
		private readonly SetUserVariableFromUserInputTaskDM dm;

		public SetUserVariableFromUserInputTaskVM(SetUserVariableFromUserInputTaskDM dm) : base(dm)
		{
			this.dm = dm;
			_dialogVm = UserInputDialogManager.GetInstance().DataModelToViewModel(dm.Dialog);
			_dialogVm.Parent = null;
		}

		public override SetUserVariableFromUserInputTaskDM DataModel => dm;

		public string DialogTitle
		{
			get => dm.DialogTitle;
			set => this.SetDmProperty(val => dm.DialogTitle = val, DialogTitle, value);
		}

		public AbsUserInputDialogElementVM Dialog
		{
			get => _dialogVm;
			set
			{
				if (Equals(value, _dialogVm))
				{
					return;
				}

				// The data model is updated before SetProperty raises the change, and the new
				// element's parent is cleared so it stands as the root.
				dm.Dialog = value?.DataModel!;
				if (value != null)
				{
					value!.Parent = null;
				}

				SetProperty(ref _dialogVm, value);
			}
		}
	}
}
