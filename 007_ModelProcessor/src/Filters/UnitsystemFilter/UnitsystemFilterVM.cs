/*
 * View model for the unit-system filter, linked to UnitsystemFilterView by its attribute.
 * Unitsystem reads and writes the typed data model kept from the constructor.
 */
namespace ModelProcessor.Filters.UnitsystemFilter;

[FilterSettingsView(typeof(UnitsystemFilterView))]
public sealed class UnitsystemFilterVM : AbsFilterWithNameVM
{
    private UnitsystemFilterDM _dataModel;

    public UnitsystemFilterVM(UnitsystemFilterDM dataModel) : base(dataModel)
    {
        _dataModel = dataModel;
    }

    public Unitsystem Unitsystem
    {
        get => _dataModel.Unitsystem;
        set => SetDmProperty(val => _dataModel.Unitsystem = val, _dataModel.Unitsystem, value);
    }
}
