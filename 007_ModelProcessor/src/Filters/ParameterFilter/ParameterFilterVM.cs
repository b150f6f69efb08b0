namespace ModelProcessor.Filters.ParameterFilter
{
    /// <summary>
    /// All settings come from AbsParameterValueFilterVM; the view is shared with the other
    /// parameter value filters.
    /// </summary>
    [FilterSettingsView(typeof(ParameterFilterView))]
    public sealed class ParameterFilterVM : AbsParameterValueFilterVM
    {
        private readonly ParameterFilterDM _dataModel;

        public ParameterFilterVM(ParameterFilterDM dataModel)
            : base(dataModel)
        {
            _dataModel = dataModel;
        }

        public override ParameterFilterDM DataModel => _dataModel;
    }
}
