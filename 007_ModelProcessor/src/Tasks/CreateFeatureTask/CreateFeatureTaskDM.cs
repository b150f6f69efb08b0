using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using MTE;
using MTE.FeatureTemplate;
using MTE.MTEData;
using System;
using System.Collections.Concurrent;
using System.Collections.Frozen;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace ModelProcessor.Tasks.CreateFeatureTask;

/// <summary>
/// A datamodel class meant to hold all relevant data of a task.
/// </summary>
[GTXmlType("CreateFeature")]
[TaskViewModel(typeof(CreateFeatureTaskVM))]
[TitleKey("Tasks_CreateFeatureTask_Title")]
[DescriptionKey("Tasks_CreateFeatureTask_Description")]
[TaskColor(TaskColor.Adding)]
[Categorized(Category.Model)]
[TaskScope(ModelProcessor.Tasks.Attributes.Scope.Body)]
[Since(2026, 5, 13)]
public sealed class CreateFeatureTaskDM : AbsTaskDM, IDeepCopyable<CreateFeatureTaskDM>, IEquatable<CreateFeatureTaskDM>, ICloneable
{
	[field: GTXmlField("Template")]
	public FeatureTemplateDM? Template { get; set; }
	/// <summary>
	/// Defaults to all solid model kinds, like the simplified representation task.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

	/// <summary>
	/// Sets all values from the supplied instance into this instance.
	/// Note: Must be implemented in each derived class, as <see cref="AbsTaskDM"/> cannot cast <paramref name="instance"/> properly.
	/// </summary>
	/// <param name="instance"> The other instance to copy from. </param>
	public override void CloneFrom(object instance)
	{
		CreateFeatureTaskDM other = (CreateFeatureTaskDM)instance;
		base.CloneFrom(other);

		// The template is deep-cloned so the copy and the source never share one editable
		// template; null stays null.
		Template = other.Template?.Clone();
	}

	/// <summary>
	/// Creates a full clone of the instance.
	/// </summary>
	/// <returns>A full standalone copy of the instance.</returns>
	public override AbsTaskNodeDM Clone()
	{
		CreateFeatureTaskDM cloned = new();
		cloned.CloneFrom(this);
		return cloned;
	}

	CreateFeatureTaskDM IDeepCopyable<CreateFeatureTaskDM>.Clone()
	{
		return (CreateFeatureTaskDM)Clone();
	}

	public bool Equals(CreateFeatureTaskDM? other)
	{
		if (other is null) return false;
		if (ReferenceEquals(this, other)) return true;
		// Two null templates count as equal; a null template is never equal to a set one.
		return
			base.Equals(other) &&
			(ReferenceEquals(Template, null) && ReferenceEquals(other.Template, null) || Template is not null && Template.Equals(other.Template));
	}

	public override bool Equals(object? obj) =>
		ReferenceEquals(this, obj) || (obj is CreateFeatureTaskDM data && Equals(data));

	/// <summary>
	/// Makes a readable string out of this task rule.
	/// </summary>
	/// <returns> String containing the name of the rule and the feature template. </returns>
	public override string ToString() => $"{base.ToString()} - Create Feature {Template}";
}
