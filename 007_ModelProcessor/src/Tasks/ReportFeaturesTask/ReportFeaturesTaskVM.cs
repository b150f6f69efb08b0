/*
 * Wraps a ReportFeaturesTaskDM so a settings view can bind to it. Each plain setting is a
 * pass-through: the getter reads the data model, and the setter hands a lambda, the old value, the
 * new value and the property name to the inherited SetDmProperty. The feature filter is the
 * exception, because the data model holds a filter data model while the view needs a filter view
 * model. That view model is built once in the constructor and afterwards kept in step with the
 * data model by the FeatureFilter setter.
 */
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.FeatureFilters;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.Filters;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.ReportFeaturesTask;

/// <summary>
/// View Model for <see cref="ReportFeaturesTaskView"/>.
/// </summary>
[SettingsView(typeof(ReportFeaturesTaskView))]
public sealed class ReportFeaturesTaskVM : AbsReportTaskVM, IObjectWithFeatureFilterVM
{
	private readonly ReportFeaturesTaskDM _dataModel;
	/// <summary>
	/// The view-model form of _dataModel.FeatureFilter; the FeatureFilter setter updates both
	/// together.
	/// </summary>
	private AbsFilterNodeVM _featureFilter;

	public ReportFeaturesTaskVM(ReportFeaturesTaskDM dm) : base(dm)
	{
		_dataModel = dm;
		// FeatureFilterManager turns the stored filter data model into its matching view model,
		// and Parent links that filter back to this task.
		_featureFilter = FeatureFilterManager.GetInstance().DataModelToViewModel(dm.FeatureFilter);
		_featureFilter.Parent = this;
	}

	/// <summary>
	/// Get or set the feature filter
	/// </summary>
	public AbsFilterNodeVM FeatureFilter
	{
		get => _featureFilter;
		set
		{
			// Assigning the filter already held returns early, leaving the data model unchanged.
			if (Equals(value, _featureFilter)) return;
			// The data model takes the new filter's own data model, so both layers refer to the
			// same filter before SetProperty stores the view model.
			_dataModel.FeatureFilter = value?.DataModel!;
			SetProperty(ref _featureFilter, value);
		}
	}

	/// <summary>
	/// The same data model, exposed through the feature-filter interface.
	/// </summary>
	public IObjectWithFeatureFilterDM FeatureFilterObjectDataModel => DataModel;

	/// <summary>
	/// Overridden to return the concrete data model type.
	/// </summary>
	public override ReportFeaturesTaskDM DataModel => _dataModel;




	public bool ReportFeatureName
	{
		get => _dataModel.ReportFeatureName;
		set => SetDmProperty(val => _dataModel.ReportFeatureName = val, ReportFeatureName, value, nameof(ReportFeatureName));
	}

	public bool ReportFeatureId
	{
		get => _dataModel.ReportFeatureId;
		set => SetDmProperty(val => _dataModel.ReportFeatureId = val, ReportFeatureId, value, nameof(ReportFeatureId));
	}

	public bool ReportFeatureType
	{
		get => _dataModel.ReportFeatureType;
		set => SetDmProperty(val => _dataModel.ReportFeatureType = val, ReportFeatureType, value, nameof(ReportFeatureType));
	}

	public bool ReportFeatureParameters
	{
		get => _dataModel.ReportFeatureParameters;
		set => SetDmProperty(val => _dataModel.ReportFeatureParameters = val, ReportFeatureParameters, value, nameof(ReportFeatureParameters));
	}

	public bool ReportNumberOfMatchingFeatures
	{
		get => _dataModel.ReportNumberOfMatchingFeatures;
		set => SetDmProperty(val => _dataModel.ReportNumberOfMatchingFeatures = val, ReportNumberOfMatchingFeatures, value, nameof(ReportNumberOfMatchingFeatures));
	}

	/// <summary>
	/// The getter returns the data model's own collection, so adding or removing entries changes
	/// the data model directly; the setter swaps the whole collection.
	/// </summary>
	public ObservableCollection<RegexValue> FeatureParameterNames
	{
		get => _dataModel.FeatureParameterNames;
		set => SetDmProperty(val => _dataModel.FeatureParameterNames = val, FeatureParameterNames, value, nameof(FeatureParameterNames));
	}

	public bool ReportFeatureParameterName
	{
		get => _dataModel.ReportFeatureParameterName;
		set => SetDmProperty(val => _dataModel.ReportFeatureParameterName = val, ReportFeatureParameterName, value, nameof(ReportFeatureParameterName));
	}

	public bool ReportFeatureParameterValue
	{
		get => _dataModel.ReportFeatureParameterValue;
		set => SetDmProperty(val => _dataModel.ReportFeatureParameterValue = val, ReportFeatureParameterValue, value, nameof(ReportFeatureParameterValue));
	}
}
