/*
 * View model adding the Name pattern to the combined-view settings of AbsEditCombinedViewTaskVM.
 * Reads come from the data model and writes go through SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EditCombinedViewTask;

[SettingsView(typeof(EditCombinedViewTaskView))]
public sealed class EditCombinedViewTaskVM : AbsEditCombinedViewTaskVM
{
	private readonly EditCombinedViewTaskDM _dataModel;

	public EditCombinedViewTaskVM(EditCombinedViewTaskDM dm) : base(dm)
	{
		_dataModel = dm;
	}

	public RegexValue Name
	{
		get => _dataModel.Name;
		set => SetDmProperty(val => _dataModel.Name = val, Name, value);
	}
}
