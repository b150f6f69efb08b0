using ModelProcessorControls.DataClasses;
using System;

namespace MTE.MTEData;

/// <summary>
/// An abstract view-model object to parse and operate on MTE inputs nodes.
/// </summary>
public abstract class AbsMTEInputNodeVM : ModelBase
{
	/// <summary>
	/// Create a view model for a specific MTE child input node.
	/// </summary>
	public static AbsMTEInputNodeVM ViewModelFactory(AbsMTEInputNodeDM dm)
	{
		// Maps each data model type to its view model. Every data type created by ChildrenFromYaml
		// must have a case here, or building the view of a parsed tree throws
		// NotSupportedException.
		return dm switch
		{
			MTEInputsDM vm => new MTEInputsVM(vm),
			MTEStringInputDM vm => new MTEStringInputVM(vm),
			MTEFilePathInputDM vm => new MTEFilePathInputVM(vm),
			MTEFolderPathInputDM vm => new MTEFolderPathInputVM(vm),
			MTEGroupInputDM vm => new MTEGroupInputVM(vm),
			MTECheckGroupInputDM vm => new MTECheckGroupInputVM(vm),
			MTELabelInputDM vm => new MTELabelInputVM(vm),
			_ => throw new NotSupportedException("Type " + dm.GetType().Name + " not supported."),
		};
	}

	protected AbsMTEInputNodeVM(AbsMTEInputNodeDM dm)
	{
		DataModel = dm;

		// The collection keeps view models in step with dm.Children, building each wrapper through
		// ViewModelFactory and getting back the data model through DataModel.
		Children = new ViewModelObservableCollection<AbsMTEInputNodeVM, AbsMTEInputNodeDM>(dm.Children, ViewModelFactory,
			vm => vm.DataModel);
	}

	/// <summary>
	/// The underlying data model this view model is based on.
	/// </summary>
	public virtual AbsMTEInputNodeDM DataModel { get; }

	/// <summary>
	/// The children of this input node, e.g., the fields of a group.
	/// </summary>
	public ViewModelObservableCollection<AbsMTEInputNodeVM, AbsMTEInputNodeDM> Children { get; init; }

	/// <summary>
	/// Set a named field to a new value.
	/// </summary>
	/// <param name="fieldName">the field to set.</param>
	/// <param name="fieldValue">the new value to set.</param>
	/// <returns>true if the field is identified, false otherwise.</returns>
	public abstract bool SetField(string fieldName, string fieldValue);

	/// <summary>
	/// Set a named field to a new value.
	/// </summary>
	/// <param name="fieldName">the field to set.</param>
	/// <param name="fieldValue">the new value to set.</param>
	/// <returns>true if the field is identified, false otherwise.</returns>
	public abstract bool SetField(string fieldName, bool fieldValue);
}
