/*
 * View model for the common-name task settings. The new name and two flags are read straight from
 * the data model. Each setter passes the current and new value to SetDmProperty, together with a
 * lambda that writes the data model field.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditCommonNameTask;

[SettingsView(typeof(EditCommonNameTaskView))]
public sealed class EditCommonNameTaskVM : AbsTaskVM
{
	private readonly EditCommonNameTaskDM _dataModel;

	public EditCommonNameTaskVM(EditCommonNameTaskDM dm) : base(dm)
	{
		_dataModel = dm;
	}

	public string NewName
	{
		get => _dataModel.NewName;
		set => SetDmProperty(val => _dataModel.NewName = val, NewName, value);
	}

	public bool EnableForPdmModel
	{
		get => _dataModel.EnableForPdmModel;
		set => SetDmProperty(val => _dataModel.EnableForPdmModel = val, EnableForPdmModel, value);
	}

	public bool ProcessAllInstancesOfGeneric
	{
		get => _dataModel.ProcessAllInstancesOfGeneric;
		set => SetDmProperty(val => _dataModel.ProcessAllInstancesOfGeneric = val, ProcessAllInstancesOfGeneric, value);
	}
}
