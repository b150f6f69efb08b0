/*
 * Lets the settings view read and write the data model's AsymetricTolerance flag. Writes go
 * through the base class's SetDmProperty, which receives a setter, the current value and the new
 * value. The attribute names the view type used to show these settings.
 */
namespace ModelProcessor.Filters.DimensionToleranceFilter
{
    [FilterSettingsView(typeof(DimensionToleranceFilterView))]
    public sealed class DimensionToleranceFilterVM : AbsFilterVM
    {
        private DimensionToleranceFilterDM _dm;

        public DimensionToleranceFilterVM(DimensionToleranceFilterDM dataModel) : base(dataModel)
        {
            _dm = dataModel;
        }

        public bool AsymetricTolerance
        {
            get => _dm.AsymetricTolerance;
            set => SetDmProperty(val => _dm.AsymetricTolerance = val,
                _dm.AsymetricTolerance, value);
        }
    }
}
