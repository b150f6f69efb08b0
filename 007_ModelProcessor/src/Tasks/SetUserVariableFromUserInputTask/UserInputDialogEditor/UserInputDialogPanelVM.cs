using ModelProcessor.CommonSource.Managers;
using CommunityToolkit.Mvvm.Input;
using GTViewModelPalette;
using System.Reflection;
using System.Windows.Input;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

[SettingsView(typeof(UserInputDialogPanelView))]
public sealed class UserInputDialogPanelVM : AbsUserInputDialogElementVM
{
	private readonly UserInputDialogPanelDM _dm;
	private object? _selectedNode = null;

	#region Init

	/// <summary>
	/// The data model is kept as its exact type so DataModel can return the panel type without a
	/// cast.
	/// </summary>
	public UserInputDialogPanelVM(UserInputDialogPanelDM dm)
		: base(dm)
	{
		_dm = dm;
		AddNodeCommand = new RelayCommand<IPaletteObject>(AddNode);
		RemoveNodeCommand = new RelayCommand<object?>(RemoveNode, CanRemoveNode);
	}

	#endregion

	#region Node Commands

	/// <summary>
	/// An element passed as the command parameter wins; the selected node is only used when the
	/// parameter is not an element.
	/// </summary>
	private void RemoveNode(object? obj)
	{
		if (!CanRemoveNode(obj))
			return;
		AbsUserInputDialogElementVM? vm = null;
		if (obj is AbsUserInputDialogElementVM node)
			vm = node;
		if (vm == null)
		{
			if (SelectedNode is AbsUserInputDialogElementVM selected)
				vm = selected;
		}
		if (vm != null)
		{
			// Index -1 stands for an element with no parent or one its parent no longer holds;
			// then nothing is removed.
			int index = vm.Parent?.Children.IndexOf(vm) ?? -1;
			if (index >= 0)
			{
				vm.Parent!.Children.RemoveAt(index);
				// After removal, selection moves to the element now at the same spot, else the one
				// before it, else nothing; e.g. removing index 2 of 3 selects the new index 1.
				if (index < vm.Parent.Children.Count)
					SelectedNode = vm.Parent.Children[index];
				else if (index > 0)
					SelectedNode = vm.Parent.Children[index - 1];
				else
					SelectedNode = null;
				// Both parent links are cleared only after the selection is chosen, since the
				// lines above still read vm.Parent.
				vm.Parent = null;
				vm.DataModel.Parent = null;
			}
		}
	}

	/// <summary>
	/// Mirrors the fallback in RemoveNode: removal is offered when either the parameter or the
	/// current selection is an element.
	/// </summary>
	private bool CanRemoveNode(object? obj)
	{
		if (obj is AbsUserInputDialogElementVM)
			return true;
		if (SelectedNode is AbsUserInputDialogElementVM)
			return true;
		return false;
	}

	/// <summary>
	/// If the given object is non-null, then we want to add a node of that type.
	/// </summary>
	/// <param name="obj"></param>
	/// <exception cref="MissingConstructorException"></exception>
	/// <exception cref="NotImplementedException"></exception>
	private void AddNode(IPaletteObject? obj)
	{
		if (obj != null)
		{
			// We've received an instance of a dragged item from our palette -- create an instance of it
			IPaletteObject po = obj;
			Type elemType = po.ElementType;

			// Use reflection to create an instance of the attached element type
			var ctor = elemType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (ctor == null)
				throw new MissingConstructorException(elemType);

			AbsUserInputDialogElementDM? newData = ctor.Invoke(null) as AbsUserInputDialogElementDM;
			if (newData == null)
				throw new NotImplementedException("The type passed through UserInputDialogPrototype must inherit" +
					$" from {nameof(AbsUserInputDialogElementDM)}! Got: {elemType}");

			// The manager picks the view model for the new data model, and the new node opens
			// expanded so its settings show at once.
			AbsUserInputDialogElementVM viewModel = UserInputDialogManager.GetInstance().DataModelToViewModel(newData);
			viewModel.IsExpanded = true;
			AddNode(viewModel);
		}
	}

	/// <summary>
	/// An addAt of -1 appends; any other value must be a valid insert index for Children.
	/// </summary>
	private void AddNode(AbsUserInputDialogElementVM obj, int addAt = -1)
	{
		// Both the data model and view model parent links are set so either tree can walk back up
		// to this panel.
		obj.DataModel.Parent = DataModel;
		obj.Parent = this;

		if (addAt == -1)
			Children.Add(obj);
		else
			Children.Insert(addAt, obj);
	}

	#endregion

	#region Properties

	public override UserInputDialogPanelDM DataModel => _dm;

	/// <summary>
	/// A list of all available items of this type of control in the currently active project.
	/// </summary>
	public GenericPaletteObject<IPaletteObject> AllObjects => UserInputDialogManager.GetInstance().AllObjects;

	/// <summary>
	/// Command for adding a node to this viewmodel.
	/// </summary>
	public ICommand AddNodeCommand { get; }
	
	/// <summary>
	/// Command for removing a node in the list of nodes
	/// </summary>
	public RelayCommand<object?> RemoveNodeCommand { get; }

	/// <summary>
	/// Which node is currently selected, if any.
	/// </summary>
	public object? SelectedNode
	{
		get => _selectedNode;
		set
		{
			// Only a real change of selection refreshes whether the remove command can run.
			if (SetProperty(ref _selectedNode, value))
				RemoveNodeCommand.NotifyCanExecuteChanged();
		}
	}

	#endregion
}
