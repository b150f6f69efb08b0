using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.ReportFamilyTableTask;

/// <summary>
/// Data model for <see cref="ReportFamilyTableTask"/>.
/// </summary>
[GTXmlType("ReportFamilyTable")]
[Categorized(Category.Report)]
[TaskColor(TaskColor.Report)]
[TaskViewModel(typeof(ReportFamilyTableTaskVM))]
[TitleKey("Tasks_ReportFamilyTableTask_Title")]
[DescriptionKey("Tasks_ReportFamilyTableTask_Description")]
[TaskScope(Attributes.Scope.Body)]
[Since(2025, 3, 13)]
[HelpKey("mp_Task_ReportFamilyTable")]
public sealed class ReportFamilyTableTaskDM : AbsReportTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<ReportFamilyTableTaskDM>, IEquatable<ReportFamilyTableTaskDM>
{
	/// <summary>
	/// The scope defaults to every solid model kind, so a new task covers all of them until the
	/// user narrows it.
	/// </summary>
	[field: GTXmlField("CreoScope")] internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

	/// <summary>
	/// Enable reporting of number of instances in first level.
	/// </summary>
	[field: GTXmlField("ReportNumberOfInstancesFirstLevel")]
	public bool ReportNumberOfInstancesFirstLevel { get; set; } = false;

	/// <summary>
	/// Enable reporting of number of instances recursively.
	/// </summary>
	[field: GTXmlField("ReportNumberOfInstancesRecursively")]
	public bool ReportNumberOfInstancesRecursively { get; set; } = false;

	/// <summary>
	/// Enable reporting of number of locked instances.
	/// </summary>
	[field: GTXmlField("ReportNumberOfLockedInstances")]
	public bool ReportNumberOfLockedInstances { get; set; } = false;

	/// <summary>
	/// Enable reporting of number of unregenerated instances.
	/// </summary>
	[field: GTXmlField("ReportNumberOfUnregeneratedInstances")]
	public bool ReportNumberOfUnregeneratedInstances { get; set; } = false;

	/// <summary>
	/// Enable reporting of recursive models.
	/// </summary>
	[field: GTXmlField("ReportIsRecursive")]
	public bool ReportIsRecursive { get; set; } = false;

	/// <summary>
	/// Enable reporting of instance names.
	/// </summary>
	[field: GTXmlField("ReportInstanceNames")]
	public bool ReportInstanceNames { get; set; }

	/// <summary>
	/// Enable reporting of instance full names.
	/// </summary>
	[field: GTXmlField("ReportInstanceFullNames")]
	public bool ReportInstanceFullNames { get; set; } = false;

	/// <summary>
	/// Enable reporting of instance being generic or not.
	/// </summary>
	[field: GTXmlField("ReportInstanceIsGeneric")]
	public bool ReportInstanceIsGeneric { get; set; } = false;

	/// <summary>
	/// Enable reporting of the number of sub family tables per instance; stored as text under the
	/// same name as the property.
	/// </summary>
	[field: GTXmlField("ReportInstanceNumberOfSubFamilyTables")]
	public bool ReportInstanceNumberOfSubFamilyTables { get; set; } = false;

	/// <summary>
	/// Enable reporting of instance being unregenerated or not.
	/// </summary>
	[field: GTXmlField("ReportInstanceIsUnregenerated")]
	public bool ReportInstanceIsUnregenerated { get; set; } = false;

	/// <summary>
	/// Enable reporting of instance being locked or not.
	/// </summary>
	[field: GTXmlField("ReportInstanceIsLocked")]
	public bool ReportInstanceIsLocked { get; set; } = false;

	/// <summary>
	/// Mode of report.
	/// </summary>
	[field: GTXmlField("ReportMode")]
	public ReportFamilyTableReportMode ReportMode { get; set; }

	/// <summary>
	/// Limit the number of instances to report.
	/// </summary>
	[field: GTXmlField("LimitNumberOfInstances")]
	public string LimitNumberOfInstances { get; set; } = "";



	/// <summary>
	/// Deep copy from target instance to this instance. - From Interface IDeepCopyable
	/// </summary>
	/// <param name="instance">Instance to be deep copied from</param>
	public override void CloneFrom(object instance)
	{
		// A direct cast, so passing any other type throws InvalidCastException rather than copying
		// nothing.
		var casted = (ReportFamilyTableTaskDM)instance;
		// The base copy runs first so the shared report settings are in place before the fields of
		// this type are set.
		base.CloneFrom(casted);
		ReportNumberOfInstancesFirstLevel = casted.ReportNumberOfInstancesFirstLevel;
		ReportNumberOfInstancesRecursively = casted.ReportNumberOfInstancesRecursively;
		ReportNumberOfLockedInstances = casted.ReportNumberOfLockedInstances;
		ReportNumberOfUnregeneratedInstances = casted.ReportNumberOfUnregeneratedInstances;
		ReportIsRecursive = casted.ReportIsRecursive;
		ReportInstanceNames = casted.ReportInstanceNames;
		ReportInstanceFullNames = casted.ReportInstanceFullNames;
		ReportInstanceIsGeneric = casted.ReportInstanceIsGeneric;
		ReportInstanceNumberOfSubFamilyTables = casted.ReportInstanceNumberOfSubFamilyTables;
		ReportInstanceIsUnregenerated = casted.ReportInstanceIsUnregenerated;
		ReportInstanceIsLocked = casted.ReportInstanceIsLocked;
		ReportMode = casted.ReportMode;
		// Every value copied here is a bool, an enum or an immutable string, so plain assignment
		// already yields an independent copy.
		LimitNumberOfInstances = casted.LimitNumberOfInstances;
	}

	/// <summary>
	/// Create a deep copy of this instance.
	/// </summary>
	/// <returns>Deep copy of this instance</returns>
	public override AbsTaskNodeDM Clone()
	{
		// Cloning goes through CloneFrom so a field added later needs copying in one place only.
		var copy = new ReportFamilyTableTaskDM();
		copy.CloneFrom(this);
		return copy;
	}

	/// <summary>
	/// Implements the create deep copy interface.
	/// </summary>
	/// <returns>Deep copy of this instance</returns>
	ReportFamilyTableTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<ReportFamilyTableTaskDM>.Clone()
	{
		// The explicit interface member returns the typed copy; the cast holds because the public
		// Clone always builds this type.
		return (ReportFamilyTableTaskDM)Clone();
	}



	/// <summary>
	/// Override of <see cref="object.ToString"/>
	/// </summary>
	/// <returns>String of this instance</returns>
	public override string ToString()
	{
		var builder = new System.Text.StringBuilder();
		// Output is the base text, then the name of each enabled flag followed by ", ", then mode
		// and limit. For example, with only ReportInstanceNames set and an empty limit it ends
		// "ReportInstanceNames, ReportMode: <mode>, Limit: ".
		builder.Append($"{base.ToString()} - Report Layers: ");
		if (ReportNumberOfInstancesFirstLevel) builder.Append($"{nameof(ReportNumberOfInstancesFirstLevel)}, ");
		if (ReportNumberOfInstancesRecursively) builder.Append($"{nameof(ReportNumberOfInstancesRecursively)}, ");
		if (ReportNumberOfLockedInstances) builder.Append($"{nameof(ReportNumberOfLockedInstances)}, ");
		if (ReportNumberOfUnregeneratedInstances) builder.Append($"{nameof(ReportNumberOfUnregeneratedInstances)}, ");
		if (ReportIsRecursive) builder.Append($"{nameof(ReportIsRecursive)}, ");
		if (ReportInstanceNames) builder.Append($"{nameof(ReportInstanceNames)}, ");
		if (ReportInstanceFullNames) builder.Append($"{nameof(ReportInstanceFullNames)}, ");
		if (ReportInstanceIsGeneric) builder.Append($"{nameof(ReportInstanceIsGeneric)}, ");
		if (ReportInstanceNumberOfSubFamilyTables) builder.Append($"{nameof(ReportInstanceNumberOfSubFamilyTables)}, ");
		if (ReportInstanceIsUnregenerated) builder.Append($"{nameof(ReportInstanceIsUnregenerated)}, ");
		if (ReportInstanceIsLocked) builder.Append($"{nameof(ReportInstanceIsLocked)}, ");
		builder.Append($"{nameof(ReportMode)}: {ReportMode}, ");
		builder.Append($"Limit: {LimitNumberOfInstances}");
		return builder.ToString();
	}



	#region IEquatable
	/// <summary>
	/// Comparer to evaluate if current instance is equal to other instance.
	/// </summary>
	/// <param name="other">Other instance to compare with</param>
	/// <returns>Are both instances equal</returns>
	public bool Equals(ReportFamilyTableTaskDM? other)
	{
		if (other is null) return false;
		if (ReferenceEquals(this, other)) return true;
		// The leading true only lets every compared field sit on its own line. The order of fields
		// matters little, since all must match, but base.Equals runs first and can end the check
		// early.
		return true
				&& base.Equals(other)
				&& ReportNumberOfInstancesFirstLevel.Equals(other.ReportNumberOfInstancesFirstLevel)
				&& ReportNumberOfInstancesRecursively.Equals(other.ReportNumberOfInstancesRecursively)
				&& ReportNumberOfLockedInstances.Equals(other.ReportNumberOfLockedInstances)
				&& ReportNumberOfUnregeneratedInstances.Equals(other.ReportNumberOfUnregeneratedInstances)
				&& ReportIsRecursive.Equals(other.ReportIsRecursive)
				&& ReportInstanceNames.Equals(other.ReportInstanceNames)
				&& ReportInstanceFullNames.Equals(other.ReportInstanceFullNames)
				&& ReportInstanceIsGeneric.Equals(other.ReportInstanceIsGeneric)
				&& ReportInstanceNumberOfSubFamilyTables.Equals(other.ReportInstanceNumberOfSubFamilyTables)
				&& ReportInstanceIsUnregenerated.Equals(other.ReportInstanceIsUnregenerated)
				&& ReportInstanceIsLocked.Equals(other.ReportInstanceIsLocked)
				&& ReportMode.Equals(other.ReportMode)
				&& LimitNumberOfInstances.Equals(other.LimitNumberOfInstances);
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
			return obj is ReportFamilyTableTaskDM ffdm && Equals(ffdm);
		return true;
	}
	#endregion
}
