/*
 * Task data for setting a model's common name: the new name text, two flags, and a scope that by
 * default covers every model kind. Clone makes a blank instance and fills it through CloneFrom,
 * which copies the base state and then the three fields. Equals combines base equality with
 * field-by-field checks, and ToString adds the name and both flags to the base text.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditCommonNameTask;

[GTXmlType("EditCommonName")]
[TaskViewModel(typeof(EditCommonNameTaskVM))]
[TitleKey("Tasks_EditCommonNameTask_Title")]
[DescriptionKey("Tasks_EditCommonNameTask_Description")]
[HelpKey("mp_Task_EditCommonName")]
[TaskScope(Scope.Body)]
[TaskColor(TaskColor.Changing)]
[Categorized(Category.Model)]
[Since(2025, 2, 26)]
public sealed class EditCommonNameTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<EditCommonNameTaskDM>, IEquatable<EditCommonNameTaskDM>
{
	/// <summary>
	/// One CreoModelTypes entry is made for each kind that AllCreoModelKinds yields, so no kind is
	/// left out by default.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes>? CreoModelScope { get; set; } =
		[.. CreoModelKindExtensions.AllCreoModelKinds().Select(kind => new CreoModelTypes(kind))];

	[field: GTXmlField("NewName")]
	public string NewName { get; set; } = "";

	[field: GTXmlField("EnableForPdmModel")]
	public bool EnableForPdmModel { get; set; }

	[field: GTXmlField("ProcessAllInstancesOfGeneric")]
	public bool ProcessAllInstancesOfGeneric { get; set; }

	public sealed override void CloneFrom(object instance)
	{
		// An argument of any other type throws InvalidCastException here, before anything is
		// copied.
		var other = (EditCommonNameTaskDM)instance;
		base.CloneFrom(other);

		// Strings and bools are immutable, so plain assignment leaves the copy independent of the
		// source.
		NewName = other.NewName;
		EnableForPdmModel = other.EnableForPdmModel;
		ProcessAllInstancesOfGeneric = other.ProcessAllInstancesOfGeneric;
	}

	/// <summary>
	/// This returns the base node type, and the explicit IDeepCopyable implementation below casts
	/// the result back.
	/// </summary>
	public sealed override AbsTaskNodeDM Clone()
	{
		EditCommonNameTaskDM clone = new EditCommonNameTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	/// <summary>
	/// NewName is compared character by character, which gives an ordinal, case-sensitive match, so
	/// "Part" and "part" differ.
	/// </summary>
	public bool Equals(EditCommonNameTaskDM? other) => other is not null && (
		ReferenceEquals(this, other) || (
			base.Equals(other)
			&& NewName.SequenceEqual(other.NewName)
			&& EnableForPdmModel == other.EnableForPdmModel
			&& ProcessAllInstancesOfGeneric.Equals(other.ProcessAllInstancesOfGeneric)
		));

	EditCommonNameTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<EditCommonNameTaskDM>.Clone() => (EditCommonNameTaskDM)Clone();

	public override bool Equals(object? obj) => ReferenceEquals(this, obj) || (obj is EditCommonNameTaskDM other && Equals(other));
	
	public override string ToString() => base.ToString() + $" - Edit common name to \"{NewName}\": {EnableForPdmModel} {ProcessAllInstancesOfGeneric}";
}
