/*
 * Wraps a multi-line text input data model so an editor view can bind to its five string settings.
 * Each getter reads the wrapped model directly. Each setter goes through SetDmProperty with a
 * setter lambda, the current value and the new value.
 */
using GTViewModelPalette;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.TextInputMultiline;

[SettingsView(typeof(UserInputDialogTextInputMultilineView))]
public sealed class UserInputDialogTextInputMultilineVM : AbsUserInputDialogElementVM
{
	/// <summary>
	/// Holds the concrete model type so DataModel returns that exact type and each property reaches
	/// its fields.
	/// </summary>
	private readonly UserInputDialogTextInputMultilineDM _dm;

	public UserInputDialogTextInputMultilineVM(UserInputDialogTextInputMultilineDM dm) : base(dm)
	{
		_dm = dm;
	}

	public override UserInputDialogTextInputMultilineDM DataModel => _dm;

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
