/*
 * Wraps an IsInsertModeActiveFilterDM, adding no properties; its settings view is EmptyUi rather
 * than a dedicated view.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Filters.IsInsertModeActiveFilter;

[FilterSettingsView(typeof(EmptyUi<IsInsertModeActiveFilterVM>))]
public sealed class IsInsertModeActiveFilterVM : AbsFilterVM
{
	public IsInsertModeActiveFilterVM(IsInsertModeActiveFilterDM dataModel) : base(dataModel) { }
}
