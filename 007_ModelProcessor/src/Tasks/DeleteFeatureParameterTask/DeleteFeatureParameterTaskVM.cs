using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.EditParameterTask;
using ModelProcessor.Tasks.ReportParameterTask;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.DeleteFeatureParameterTask;

/// <summary>
/// View-Model class for <see cref="DeleteFeatureParameterTaskView"/>.
/// </summary>
[SettingsView(typeof(DeleteFeatureParameterTaskView))]
public sealed class DeleteFeatureParameterTaskVM : AbsTaskWithFeatureFilterVM
{
	/// <summary>
	/// The data model for the delete parameter task.
	/// </summary>
	private readonly DeleteFeatureParameterTaskDM _dataModel;

	/// <summary>
	/// Gets the collection of parameters associated with this instance.
	/// </summary>
	private readonly ObservableCollection<ParameterNameVM> _parameters;

	/// <summary>
	/// Initializes a new instance of the <see cref="DeleteFeatureParameterTaskVM" /> class.
	/// </summary>
	/// <param name="dm">The data model for the delete parameter task.</param>
	public DeleteFeatureParameterTaskVM(DeleteFeatureParameterTaskDM dm) : base(dm)
	{
		// The reference is kept so the properties below can read and write the data model
		// directly.
		_dataModel = dm;

		// This collection is built once over the list instance held by dm.Parameters at
		// construction. If a new list is later assigned to dm.Parameters, as CloneFrom does, this
		// collection does not pick it up.
		_parameters = new ViewModelObservableCollection<ParameterNameVM, ParameterNameDM>(
			dm.Parameters, pdm => new ParameterNameVM(pdm), pvm => pvm.DataModel);
	}

	/// <summary>
	/// Gets the collection of parameters associated with this instance.
	/// </summary>
	public ObservableCollection<ParameterNameVM> Parameters => _parameters;

	/// <summary>
	/// Gets or sets the parameters to search in.
	/// </summary>
	/// <value>
	/// The location at which to search for parameters.
	/// </value>
	public SearchIn SearchIn
	{
		get => _dataModel.SearchIn;
		// The getter reads and the setter writes the data model directly, so the view model holds
		// no copy of the value.
		set => SetDmProperty(val => _dataModel.SearchIn = val, SearchIn, value);
	}

	/// <summary>
	/// Gets or sets a value indicating whether to delete from the generic of instances.
	/// </summary>
	public bool DeleteFromGeneric
	{
		get => _dataModel.DeleteFromGeneric;
		set => SetDmProperty(val => _dataModel.DeleteFromGeneric = val, DeleteFromGeneric, value);
	}

	/// <summary>
	/// Gets or sets a value indicating whether to delete only in the family table.
	/// </summary>
	public bool DeleteOnlyInFamilyTable
	{
		get => _dataModel.DeleteOnlyInFamilyTable;
		set => SetDmProperty(val => _dataModel.DeleteOnlyInFamilyTable = val, DeleteOnlyInFamilyTable, value);
	}
}
