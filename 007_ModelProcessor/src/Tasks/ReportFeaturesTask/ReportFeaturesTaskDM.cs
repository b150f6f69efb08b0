using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.FeatureFilters;
using ModelProcessor.Filters;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.ReportFeaturesTask;

/// <summary>
/// Data Model for <see cref="ReportFeaturesTask"/>.
/// </summary>
[GTXmlType("ReportFeatures")]
[Categorized(Category.Report)]
[TaskColor(TaskColor.Report)]
[TaskViewModel(typeof(ReportFeaturesTaskVM))]
[TitleKey("Tasks_ReportFeaturesTask_Title")]
[DescriptionKey("Tasks_ReportFeaturesTask_Description")]
[TaskScope(Attributes.Scope.Body)]
[Since(2024, 12, 5)]
[HelpKey("mp_Task_ReportFeature")]
public sealed class ReportFeaturesTaskDM : AbsReportTaskDM, IDeepCopyable<ReportFeaturesTaskDM>, IEquatable<ReportFeaturesTaskDM>, IObjectWithFeatureFilterDM
{
	/// <summary>
	/// Report the creo scope.
	/// </summary>
	[field: GTXmlField("CreoScope")] internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

	/// <summary>
	/// Feature filter to select features from.
	/// </summary>
	[field: GTXmlField("FeatureFilter")]
	public AbsFilterNodeDM FeatureFilter { get; set; } = new FeatureFilters.ComplexFeatureFilters.AnyFeatureFilterDM();

	/// <summary>
	/// Enable report of feature name.
	/// </summary>
	[field: GTXmlField("ReportFeatureName")]
	public bool ReportFeatureName { get; set; } = true;

	/// <summary>
	/// Enable report of feature id.
	/// </summary>
	[field: GTXmlField("ReportFeatureId")]
	public bool ReportFeatureId { get; set; }

	/// <summary>
	/// Enable report of feature type.
	/// </summary>
	[field: GTXmlField("ReportFeatureType")]
	public bool ReportFeatureType { get; set; }

	/// <summary>
	/// Enable report of feature parameters and parameter names.
	/// </summary>
	[field: GTXmlField("ReportFeatureParameters")]
	public bool ReportFeatureParameters { get; set; }

	/// <summary>
	/// Enable reporting of the number of features that match the filter.
	/// </summary>
	[field: GTXmlField("ReportNumberOfMatchingFeatures")]
	public bool ReportNumberOfMatchingFeatures { get; set; }

	/// <summary>
	/// Source of feature parameter names.
	/// </summary>
	[field: GTXmlField("FeatureParameterNames")]
	public ObservableCollection<RegexValue> FeatureParameterNames { get; set; } = [];

	/// <summary>
	/// Report feature parameter name.
	/// </summary>
	[field: GTXmlField("ReportFeatureParameterName")]
	public bool ReportFeatureParameterName { get; set; } = true;

	/// <summary>
	/// Report feature parameter value.
	/// </summary>
	[field: GTXmlField("ReportFeatureParameterValue")]
	public bool ReportFeatureParameterValue { get; set; } = true;




	/// <summary>
	/// Deep copy from target instance to this instance. - From Interface IDeepCopyable
	/// </summary>
	/// <param name="instance">Instance to be deep copied from</param>
	public override void CloneFrom(object instance)
	{
		var casted = (ReportFeaturesTaskDM)instance;
		base.CloneFrom(casted);
		// The filter is cloned so the copy and the source never share a filter tree that the view
		// could edit.
		FeatureFilter = casted.FeatureFilter.Clone();
		ReportFeatureName = casted.ReportFeatureName;
		ReportFeatureType = casted.ReportFeatureType;
		ReportFeatureId = casted.ReportFeatureId;
		ReportNumberOfMatchingFeatures = casted.ReportNumberOfMatchingFeatures;
		ReportFeatureParameters = casted.ReportFeatureParameters;
		// Each regex entry is cloned into a new collection, so adding, removing or editing names
		// on the copy leaves the source untouched.
		FeatureParameterNames = new(casted.FeatureParameterNames.Select(f => f.Clone()));
		ReportFeatureParameterName = casted.ReportFeatureParameterName;
		ReportFeatureParameterValue = casted.ReportFeatureParameterValue;
	}

	/// <summary>
	/// Create a deep copy of this instance.
	/// </summary>
	/// <returns>Deep copy of this instance</returns>
	public override AbsTaskNodeDM Clone()
	{
		// Cloning goes through CloneFrom so a field added later needs copying in one place only.
		var copy = new ReportFeaturesTaskDM();
		copy.CloneFrom(this);
		return copy;
	}

	/// <summary>
	/// Implements the create deep copy interface.
	/// </summary>
	/// <returns>Deep copy of this instance</returns>
	ReportFeaturesTaskDM IDeepCopyable<ReportFeaturesTaskDM>.Clone()
	{
		// The explicit interface member returns the typed copy; the cast holds because the public
		// Clone always builds this type.
		return (ReportFeaturesTaskDM)Clone();
	}





	#region IEquatable
	/// <summary>
	/// Comparer to evaluate if current instance is equal to other instance.
	/// </summary>
	/// <param name="other">Other instance to compare with</param>
	/// <returns>Are both instances equal</returns>
	public bool Equals(ReportFeaturesTaskDM? other)
	{
		if (other is null) return false;
		if (ReferenceEquals(this, other)) return true;
		// The filter is compared with its own Equals, and the names are compared in order with
		// SequenceEqual, so the same names in a different order make the settings unequal.
		return true
				&& base.Equals(other)
				&& FeatureFilter.Equals(other.FeatureFilter)
				&& ReportFeatureName.Equals(other.ReportFeatureName)
				&& ReportFeatureType.Equals(other.ReportFeatureType)
				&& ReportFeatureParameters.Equals(other.ReportFeatureParameters)
				&& ReportNumberOfMatchingFeatures.Equals(other.ReportNumberOfMatchingFeatures)
				&& FeatureParameterNames.SequenceEqual(other.FeatureParameterNames)
				&& ReportFeatureParameterName.Equals(other.ReportFeatureParameterName)
				&& ReportFeatureParameterValue.Equals(other.ReportFeatureParameterValue)
				&& ReportFeatureId.Equals(other.ReportFeatureId);
	}

	/// <summary>
	/// Comparer to evaluate if current instance is equal to another object.
	/// </summary>
	/// <param name="obj">Other object to compare with</param>
	/// <returns>Is the provided object being of the same type and being equal</returns>
	public override bool Equals(object? obj)
	{
		// The same instance is equal at once; otherwise the object must be this exact type, and
		// null fails the type test.
		if (!ReferenceEquals(this, obj))
			return obj is ReportFeaturesTaskDM ffdm && Equals(ffdm);
		return true;
	}
	#endregion


	/// <summary>
	/// Override of <see cref="object.ToString"/>
	/// </summary>
	/// <returns>String of this instance</returns>
	public override string ToString()
	{
		var builder = new System.Text.StringBuilder();
		builder.Append($"{base.ToString()} - Report features matching {FeatureFilter}: ");
		if (ReportFeatureName) builder.Append($"{nameof(ReportFeatureName)}, ");
		if (ReportFeatureType) builder.Append($"{nameof(ReportFeatureType)}, ");
		if (ReportFeatureId) builder.Append($"{nameof(ReportFeatureId)}, ");
		if (ReportFeatureParameters) builder.Append($"{nameof(ReportFeatureParameters)}, ");
		if (ReportNumberOfMatchingFeatures) builder.Append($"{nameof(ReportNumberOfMatchingFeatures)}, ");
		if (ReportFeatureParameterName) builder.Append($"{nameof(ReportFeatureParameterName)}, ");
		if (ReportFeatureParameterValue) builder.Append($"{nameof(ReportFeatureParameterValue)}, ");
		// Only the regex texts are listed, joined with commas and no spaces; an empty list prints
		// "Names: []".
		builder.Append($"Names: [{string.Join(',', FeatureParameterNames.Select(n => n.Value))}]");
		return builder.ToString();
	}
}
