using ModelProcessorControls.Translator;

namespace ModelProcessor.Filters.CombinedStateExistsFilter;

/// <summary>
/// Provides bindings for the Filter Settings View of the Combined State Exists Filter.
/// </summary>
[FilterSettingsView(typeof(CombinedStateExistsFilterView))]
public sealed class CombinedStateExistsFilterVM : AbsFilterWithNameVM
{
    /// <summary>
    /// Name handling comes from AbsFilterWithNameVM; this filter adds no settings of its own.
    /// </summary>
    public CombinedStateExistsFilterVM(CombinedStateExistsFilterDM dataModel) : base(dataModel)
    {
    }
}
