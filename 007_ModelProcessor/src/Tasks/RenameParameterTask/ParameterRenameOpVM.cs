using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.EditParameterTask;

namespace ModelProcessor.Tasks.RenameParameterTask;

/// <summary>
/// View model of one rename operation: the parameter name to match (see <see cref="AbsParameterVM.Name"/>), where to
/// search and the new name.
/// </summary>
public sealed class ParameterRenameOpVM : AbsParameterVM
{
	private readonly ParameterRenameOpDM dataModel;

	public ParameterRenameOpVM(ParameterRenameOpDM dm) : base(dm)
	{
		dataModel = dm;
	}

	public ParameterRenameOpDM DataModel => dataModel;

	public string NewName
	{
		get => dataModel.NewName;
		set => SetDmProperty(val => dataModel.NewName = val, NewName, value);
	}

	public SearchIn SearchIn
	{
		get => dataModel.SearchIn;
		set => SetDmProperty(val => dataModel.SearchIn = val, SearchIn, value);
	}
}
