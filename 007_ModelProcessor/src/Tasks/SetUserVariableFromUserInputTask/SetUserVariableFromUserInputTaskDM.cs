/*
 * Data model for a task that asks the user for input through a titled dialog. The dialog layout is
 * a tree of AbsUserInputDialogElementDM nodes whose root defaults to an empty
 * UserInputDialogPanelDM. The task is registered for XML as SetUserVariableFromUserInput, may sit
 * in header, body and footer scopes, and pairs with SetUserVariableFromUserInputTaskVM. CloneFrom
 * copies the title and goes through the dialog's Clone, and Equals compares those two fields on
 * top of the base comparison.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask
{
	[TitleKey("Tasks_SetUserVariableFromUserInputTask_Title")]
	[DescriptionKey("Tasks_SetUserVariableFromUserInputTask_Description")]
	[GTXmlType("SetUserVariableFromUserInput")]
	[Since(2024, 9, 27)]
	[HelpKey("mp_Task_RequestUserInput")]
	[ModelProcessor.CommonSource.Categorized(Category.ModelProcessor)]
	[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
	[TaskColor(TaskColor.Variable)]
	[TaskViewModel(typeof(SetUserVariableFromUserInputTaskVM))]
	public sealed class SetUserVariableFromUserInputTaskDM : AbsTaskDM, IDeepCopyable<SetUserVariableFromUserInputTaskDM>
	{
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))];

		[field: GTXmlField("DialogTitle")]
		public string DialogTitle { get; set; } = "";

		[field: GTXmlField("Dialog")] public AbsUserInputDialogElementDM Dialog { get; set; } = new UserInputDialogPanelDM();

		public override void CloneFrom(object instance)
		{
			var other = (SetUserVariableFromUserInputTaskDM)instance;
			base.CloneFrom(other);
			DialogTitle = other.DialogTitle;
			// Calls the dialog's own Clone instead of assigning the reference; how deep that copy
			// goes depends on each element type.
			Dialog = other.Dialog.Clone();
		}

		public override AbsTaskNodeDM Clone()
		{
			var newInstance = new SetUserVariableFromUserInputTaskDM();
			newInstance.CloneFrom(this);
			return newInstance;
		}

		SetUserVariableFromUserInputTaskDM IDeepCopyable<SetUserVariableFromUserInputTaskDM>.Clone()
		{
			return (SetUserVariableFromUserInputTaskDM)Clone();
		}

		public bool Equals(SetUserVariableFromUserInputTaskDM? other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return base.Equals(other) /* keep line break */
				&& DialogTitle.Equals(other.DialogTitle) /* keep line break */
				&& Dialog.Equals(other.Dialog);
		}

		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is SetUserVariableFromUserInputTaskDM other && Equals(other);
		}

		public override string ToString()
		{
			// Example: the title Name gives "<base> - Request User Input "Name" with dialog: "
			// followed by the dialog's own ToString.
			return $"{base.ToString()} - Request User Input \"{DialogTitle}\" with dialog: {Dialog}";
		}
	}
}
