using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RenameParameterTask;

/// <summary>
/// View model for <see cref="RenameParameterTaskDM"/>.
/// </summary>
[SettingsView(typeof(RenameParameterTaskView))]
public sealed class RenameParameterTaskVM : AbsTaskVM
{
	public RenameParameterTaskVM(RenameParameterTaskDM dm) : base(dm)
	{
		// The view-model list wraps the data model's RenameOps collection, so edits act on the
		// list that is cloned and serialized.
		RenameOps = new ViewModelObservableCollection<ParameterRenameOpVM, ParameterRenameOpDM>(
			dm.RenameOps,
			d => new ParameterRenameOpVM(d),
			vm => vm.DataModel);
	}

	public ObservableCollection<ParameterRenameOpVM> RenameOps { get; }
}
