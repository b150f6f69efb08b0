/*
 * Wraps an IsMultiModelDrawingFilterDM, adding no properties; its settings view is EmptyUi rather
 * than a dedicated view.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Filters.IsMultiModelDrawingFilter;

[FilterSettingsView(typeof(EmptyUi<IsMultiModelDrawingFilterVM>))]
public sealed class IsMultiModelDrawingFilterVM : AbsFilterVM
{
	public IsMultiModelDrawingFilterVM(IsMultiModelDrawingFilterDM dataModel) : base(dataModel) { }
}
