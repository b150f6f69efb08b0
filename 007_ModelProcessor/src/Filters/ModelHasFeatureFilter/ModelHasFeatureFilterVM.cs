/*
 * View model for a filter that holds a nested feature-filter tree. The constructor turns the data
 * model's FeatureFilter into a node view model through the FeatureFilterManager singleton and
 * makes this object that node's parent. The setter writes the new node's data model back first,
 * then raises change notification.
 */
using System.Linq.Expressions;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.FeatureFilters;

namespace ModelProcessor.Filters.ModelHasFeatureFilter
{
  [FilterSettingsView(typeof(ModelHasFeatureFilterView))]
  public sealed class ModelHasFeatureFilterVM : AbsFilterVM, IObjectWithFeatureFilterVM
  {
    private readonly ModelHasFeatureFilterDM _dataModel;
    private AbsFilterNodeVM _featureFilter;

    public ModelHasFeatureFilterVM(ModelHasFeatureFilterDM dataModel) : base(dataModel)
    {
      _dataModel = dataModel;
      _featureFilter = FeatureFilterManager.GetInstance().DataModelToViewModel(dataModel.FeatureFilter);
      _featureFilter.Parent = this;
    }

    public AbsFilterNodeVM FeatureFilter
    {
      get => _featureFilter;
      set
      {
        // An equal value skips both the data-model write and the notification.
        if (Equals(value, _featureFilter)) return;

        // A null value also clears the data model's FeatureFilter.
        _dataModel.FeatureFilter = value?.DataModel;
        SetProperty(ref _featureFilter, value);
      }
    }

    public IObjectWithFeatureFilterDM FeatureFilterObjectDataModel => DataModel;

    public override ModelHasFeatureFilterDM DataModel => _dataModel;
  }
}
