/*
 * Binds a RenameModelTaskDM to its view. Names and OnlyInSession read the data model directly, and
 * setting either passes SetDmProperty a writing lambda with the old and new value. Names returns
 * the model's own collection, so row edits change the model.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.RenameModelTask;

/// <summary>
/// View model for <see cref="RenameModelTaskDM"/>.
/// </summary>
[SettingsView(typeof(RenameModelTaskView))]
public sealed class RenameModelTaskVM : AbsTaskVM
{
	private readonly RenameModelTaskDM dm;

	public RenameModelTaskVM(RenameModelTaskDM dm) : base(dm)
	{
		this.dm = dm;
	}

	public ObservableCollection<RegexValueTuple> Names
	{
		get => dm.Names;
		set => SetDmProperty(val => dm.Names = val, Names, value);
	}

	public bool OnlyInSession
	{
		get => dm.OnlyInSession;
		set => SetDmProperty(val => dm.OnlyInSession = val, OnlyInSession, value);
	}
}
