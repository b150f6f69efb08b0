/*
 * View model of a filter's settings, shown by ParameterTypeFilterView. It pairs the inherited name
 * pattern with a ParameterType value that is read from and written to the data model.
 */
namespace ModelProcessor.Filters.ParameterTypeFilter
{
    using ModelProcessor.Tasks.AddParameterTask;

    /// <summary>
    /// The name pattern comes from AbsFilterWithNameVM; the parameter type is added here.
    /// </summary>
    [FilterSettingsView(typeof(ParameterTypeFilterView))]
    public sealed class ParameterTypeFilterVM : AbsFilterWithNameVM
    {
        private readonly ParameterTypeFilterDM _dataModel;

        public ParameterTypeFilterVM(ParameterTypeFilterDM dataModel)
            : base(dataModel)
        {
            _dataModel = dataModel;
        }

        /// <summary>
        /// Returns the concrete data model type, so callers of this class need no cast.
        /// </summary>
        public override ParameterTypeFilterDM DataModel => _dataModel;

        public ParameterType ParameterType
        {
            get => DataModel.ParameterType;
            set => SetDmProperty(val => DataModel.ParameterType = val, DataModel.ParameterType, value);
        }
    }
}
