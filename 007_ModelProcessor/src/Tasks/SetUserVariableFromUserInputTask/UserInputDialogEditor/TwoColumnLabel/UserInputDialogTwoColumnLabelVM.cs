/*
 * Exposes a two-column label's Heading and LabelContent to an editor view. Reads come from the
 * wrapped model. Writes pass through SetDmProperty with a setter lambda, the current value and the
 * new value.
 */
using GTViewModelPalette;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.TwoColumnLabel;

[SettingsView(typeof(UserInputDialogTwoColumnLabelView))]
public sealed class UserInputDialogTwoColumnLabelVM : AbsUserInputDialogElementVM
{
	private UserInputDialogTwoColumnLabelDM _dm;

	public UserInputDialogTwoColumnLabelVM(UserInputDialogTwoColumnLabelDM dm) : base(dm)
	{
		_dm = dm;
	}

	public override UserInputDialogTwoColumnLabelDM DataModel => _dm;

	public string Heading
	{
		get => _dm.Heading;
		set => this.SetDmProperty(val => _dm.Heading = val, Heading, value);
	}

	public string LabelContent
	{
		get => _dm.LabelContent;
		set => this.SetDmProperty(val => _dm.LabelContent = val, LabelContent, value);
	}
}
