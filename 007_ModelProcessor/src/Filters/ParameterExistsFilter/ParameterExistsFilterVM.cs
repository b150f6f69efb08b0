#nullable enable
namespace ModelProcessor.Filters.ParameterExistsFilter;

/// <summary>
/// UI wrapper for <see cref="AbsFilterWithNameVM"/>
/// </summary>
[FilterSettingsView(typeof(ParameterExistsFilterView))]
public sealed class ParameterExistsFilterVM : AbsFilterWithNameVM {
	/// <summary>
	/// No extra state; the filter settings live in the base class and the data model handed to it.
	/// </summary>
	public ParameterExistsFilterVM(ParameterExistsFilterDM dataModel) : base(dataModel) {
		/* Nothing to do */
	}
}
