/*
 * Exposes the OneOrAll quantity setting of a formats-on-sheets filter, reading the wrapped data
 * model and routing changes through SetDmProperty.
 */
namespace ModelProcessor.Filters.FormatsOnSheetsFilter;

[FilterSettingsView(typeof(FormatsOnSheetsFilterView))]
public sealed class FormatsOnSheetsFilterVM : AbsFilterVM
{
	private FormatsOnSheetsFilterDM _dataModel;

	public FormatsOnSheetsFilterVM(FormatsOnSheetsFilterDM dataModel) : base(dataModel)
	{
		_dataModel = dataModel;
	}

	public OneOrAll Quantity
	{
		get => _dataModel.Quantity;
		set => this.SetDmProperty(val => _dataModel.Quantity = val, _dataModel.Quantity, value);
	}
}
