/*
 * Exposes the file name setting of a file-exists filter to its view; the getter reads
 * FileExistsFilterDM and the setter routes the change through SetDmProperty.
 */
namespace ModelProcessor.Filters.FileExistsFilter;

[FilterSettingsView(typeof(FileExistsFilterView))]
public sealed class FileExistsFilterVM : AbsFilterVM
{
	private readonly FileExistsFilterDM _dataModel;

	public FileExistsFilterVM(FileExistsFilterDM dataModel) : base(dataModel)
	{
		_dataModel = dataModel;
	}

	public override FileExistsFilterDM DataModel => _dataModel;

	public string FileName
	{
		get => DataModel.FileName;
		set => this.SetDmProperty(val => DataModel.FileName = val, DataModel.FileName, value);
	}
}
