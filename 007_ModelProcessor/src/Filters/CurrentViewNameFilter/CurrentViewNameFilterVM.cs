/*
 * Passes the data model straight to AbsFilterWithNameVM and registers CurrentViewNameFilterView as
 * its settings view.
 */
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters.CurrentViewNameFilter {
	[FilterSettingsView(typeof(CurrentViewNameFilterView))]
	public sealed class CurrentViewNameFilterVM : AbsFilterWithNameVM {
		public CurrentViewNameFilterVM(CurrentViewNameFilterDM dm) : base(dm) {
		}
	}
}
