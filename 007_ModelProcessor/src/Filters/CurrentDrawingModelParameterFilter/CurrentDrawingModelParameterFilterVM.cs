/*
 * Parameter-value filter view model that reuses ParameterFilterView for its settings and keeps its
 * own reference to the data model so it can return it as the concrete
 * CurrentDrawingModelParameterFilterDM type.
 */
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.Filters.ParameterFilter;

namespace ModelProcessor.Filters.CurrentDrawingModelParameterFilter {
	[FilterSettingsView(typeof(ParameterFilterView))]
	public sealed class CurrentDrawingModelParameterFilterVM : AbsParameterValueFilterVM
	{
		CurrentDrawingModelParameterFilterDM _dataModel;

		public CurrentDrawingModelParameterFilterVM(CurrentDrawingModelParameterFilterDM dataModel) : base(dataModel)
		{
			_dataModel = dataModel;
		}


		public override CurrentDrawingModelParameterFilterDM DataModel => _dataModel;
	}
}
