/*
 * Passes its data model to AbsFilterWithNameVM unchanged and, through the attribute, registers
 * DimensiontextOnDrawingFilterView as its settings view.
 */
using ModelProcessor.Filters.DimensiontextOnDrawingFilter;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters.DimensiontextOnDrawingFilter {
	[FilterSettingsView(typeof(DimensiontextOnDrawingFilterView))]
	public sealed class DimensiontextOnDrawingFilterVM : AbsFilterWithNameVM {
		public DimensiontextOnDrawingFilterVM(DimensiontextOnDrawingFilterDM dataModel) : base(dataModel) { }

	}
}
