using ModelProcessor.CommonSource.Managers;
using ModelProcessor.FeatureFilters;
using ModelProcessor.Filters;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the view models of tasks that work on the features their <see cref="FeatureFilter"/>
/// lets through.
/// </summary>
public abstract class AbsTaskWithFeatureFilterVM : AbsTaskVM, IObjectWithFeatureFilterVM
{
	private readonly AbsTaskWithFeatureFilterDM _dm;
	private AbsFilterNodeVM _featureFilter;

	protected AbsTaskWithFeatureFilterVM(AbsTaskWithFeatureFilterDM dm) : base(dm)
	{
		_dm = dm;
		_featureFilter = FeatureFilterManager.GetInstance().DataModelToViewModel(dm.FeatureFilter);
		// The filter reaches the task that owns it through its parent.
		_featureFilter.Parent = this;
	}

	/// <summary>
	/// The filter of the features the task works on; setting it stores the filter's data model.
	/// </summary>
	public AbsFilterNodeVM FeatureFilter
	{
		get => _featureFilter;
		set
		{
			if (Equals(value, _featureFilter)) return;
			_dm.FeatureFilter = value?.DataModel!;
			SetProperty(ref _featureFilter, value);
		}
	}

	/// <inheritdoc/>
	public IObjectWithFeatureFilterDM FeatureFilterObjectDataModel => _dm;
}
