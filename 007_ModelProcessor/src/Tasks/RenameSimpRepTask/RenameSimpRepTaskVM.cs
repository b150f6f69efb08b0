/*
 * Binds a RenameSimpRepTaskDM to its view. Names returns the model's own collection, so adding or
 * removing rows changes the data model, while replacing the whole collection goes through
 * SetDmProperty.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.RenameSimpRepTask;

/// <summary>
/// View model for <see cref="RenameSimpRepTaskDM"/>.
/// </summary>
[SettingsView(typeof(RenameSimpRepTaskView))]
public sealed class RenameSimpRepTaskVM : AbsTaskVM
{
	private readonly RenameSimpRepTaskDM dm;

	public RenameSimpRepTaskVM(RenameSimpRepTaskDM dm) : base(dm)
	{
		this.dm = dm;
	}

	public ObservableCollection<RegexValueTuple> Names
	{
		get => dm.Names;
		set => SetDmProperty(val => dm.Names = val, Names, value);
	}
}
