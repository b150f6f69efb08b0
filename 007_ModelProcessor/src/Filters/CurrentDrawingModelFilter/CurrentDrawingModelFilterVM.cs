/*
 * Exposes the data model's OrNoCurrentModel flag to the settings view, keeping a typed reference
 * to the data model so the property can read it.
 */
namespace ModelProcessor.Filters.CurrentDrawingModelFilter {
	[FilterSettingsView(typeof(CurrentDrawingModelFilterView))]
	public sealed class CurrentDrawingModelFilterVM : AbsFilterWithNameVM
	{ 
		CurrentDrawingModelFilterDM _dataModel;

		public CurrentDrawingModelFilterVM(CurrentDrawingModelFilterDM dataModel) : base(dataModel)
		{
			_dataModel = dataModel;
		}

		public bool OrNoCurrentMaterial
		{
			get => _dataModel.OrNoCurrentModel;
			// Writes go through SetDmProperty, which receives a setter, the old value and the new
			// value.
			set => SetDmProperty(
				val => { _dataModel.OrNoCurrentModel = val; },
				_dataModel.OrNoCurrentModel,
				value);
		}
	}
}
