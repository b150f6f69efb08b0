using CyraRel.Attributes;
using ModelProcessor.Filters;
using ModelProcessor.FeatureFilters;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;

namespace ModelProcessor.Tasks;

/// <summary> Base class for tasks that work with features which are limited by <see cref="FeatureFilter"/>. </summary>
/// <seealso cref="IObjectWithFeatureFilterDM"/>
public abstract class AbsTaskWithFeatureFilterDM() : AbsTaskDM, IObjectWithFeatureFilterDM {
	/// <inheritdoc/>
	public override void CloneFrom(object instance) {
		// The cast throws InvalidCastException when the instance is not an
		// AbsTaskWithFeatureFilterDM, so callers must pass a matching task.
		var t = (AbsTaskWithFeatureFilterDM)instance;
		base.CloneFrom(t);
		// The filter is cloned rather than shared, so editing the copy's filter leaves the source
		// task's filter unchanged.
		FeatureFilter = t.FeatureFilter.Clone();
	}

	/// <inheritdoc/>
	[field: GTXmlField(nameof(FeatureFilter))]
	public AbsFilterNodeDM FeatureFilter { get; set; } = new AnyFeatureFilterDM();

	/// <inheritdoc cref="AbsTaskWithFeatureFilterDM"/><br/><inheritdoc cref="AbsTaskDM.Equals(ModelProcessor.Tasks.AbsTaskDM?)"/>
	public bool Equals(AbsTaskWithFeatureFilterDM? other) {
		if (other is null) return false;
		if (ReferenceEquals(this, other)) return true;
		// Two distinct instances are equal only when the base task fields and the feature filters
		// both match.
		return true && base.Equals(other) && FeatureFilter.Equals(other.FeatureFilter);
	}

	/// <inheritdoc/>
	public override string ToString() {
		return $"{base.ToString()} - Task with Feature Filter {FeatureFilter}";
	}
}
