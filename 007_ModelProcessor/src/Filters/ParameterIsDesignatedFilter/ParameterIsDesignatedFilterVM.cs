/*
 * Marks ParameterIsDesignatedFilterView as this filter's settings view and hands the data model to
 * the AbsFilterWithNameVM base.
 */
namespace ModelProcessor.Filters.ParameterIsDesignatedFilter
{
    using ModelProcessor.UI;

    [FilterSettingsView(typeof(ParameterIsDesignatedFilterView))]
    public sealed class ParameterIsDesignatedFilterVM : AbsFilterWithNameVM
    {
        public ParameterIsDesignatedFilterVM(ParameterIsDesignatedFilterDM dataModel)
            : base(dataModel)
        {
        }
    }
}
