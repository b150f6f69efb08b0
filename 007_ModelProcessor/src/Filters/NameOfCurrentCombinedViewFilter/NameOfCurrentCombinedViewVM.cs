#nullable enable
namespace ModelProcessor.Filters.NameOfCurrentCombinedViewFilter;

/// <summary>
/// UI wrapper for <see cref="AbsFilterWithNameVM"/>
/// </summary>
[FilterSettingsView(typeof(NameOfCurrentCombinedViewView))]
public sealed class NameOfCurrentCombinedViewVM : AbsFilterWithNameVM {
	/// <summary>
	/// Adds nothing to the base; the attribute links this view model to
	/// NameOfCurrentCombinedViewView.
	/// </summary>
	public NameOfCurrentCombinedViewVM(NameOfCurrentCombinedViewDM dataModel) : base(dataModel) {
		/* Nothing to do */
	}
}
