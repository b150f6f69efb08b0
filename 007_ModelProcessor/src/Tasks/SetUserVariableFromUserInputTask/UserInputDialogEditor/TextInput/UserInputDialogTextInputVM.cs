/*
 * Wraps a single-line text input data model so an editor view can bind to it. Each property reads
 * straight from the wrapped model. Each write goes through SetDmProperty, which receives a setter
 * lambda, the current value and the new value.
 */
using GTViewModelPalette;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.TextInput;

[SettingsView(typeof(UserInputDialogTextInputView))]
public sealed class UserInputDialogTextInputVM : AbsUserInputDialogElementVM
{
	/// <summary>
	/// Holds the concrete model type so DataModel returns that exact type and the properties reach
	/// its fields.
	/// </summary>
	private readonly UserInputDialogTextInputDM _dm;

	public UserInputDialogTextInputVM(UserInputDialogTextInputDM dm) : base(dm)
	{
		_dm = dm;
	}

	public override UserInputDialogTextInputDM DataModel => _dm;

	public string Heading
	{
		get => _dm.Heading;
		set => this.SetDmProperty(val => _dm.Heading = val, Heading, value);
	}

	public string UserVariableName
	{
		get => _dm.UserVariableName;
		set => this.SetDmProperty(val => _dm.UserVariableName = val, UserVariableName, value);
	}

	public string DefaultValue
	{
		get => _dm.DefaultValue;
		set => this.SetDmProperty(val => _dm.DefaultValue = val, DefaultValue, value);
	}

	public string ToolTip
	{
		get => _dm.ToolTip;
		set => this.SetDmProperty(val => _dm.ToolTip = val, ToolTip, value);
	}

	public string Watermark
	{
		get => _dm.Watermark;
		set => this.SetDmProperty(val => _dm.Watermark = val, Watermark, value);
	}
}
