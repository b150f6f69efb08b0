/*
 * Wraps a GeomChecksExistsFilterDM, adding no properties; its settings view is EmptyUi rather than
 * a dedicated view.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Filters.GeomChecksExistsFilter;

[FilterSettingsView(typeof(EmptyUi<GeomChecksExistsFilterVM>))]
public sealed class GeomChecksExistsFilterVM : AbsFilterVM
{
	public GeomChecksExistsFilterVM(GeomChecksExistsFilterDM dataModel) : base(dataModel) { }
}
