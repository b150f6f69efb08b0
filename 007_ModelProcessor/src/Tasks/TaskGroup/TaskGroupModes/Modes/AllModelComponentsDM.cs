/*
 * Holds four boolean settings of a task group mode, serialized under the XML names in its
 * attributes and paired with AllModelComponentsVM through the ActionGroupModeViewModel attribute.
 * Clone builds a new instance, then CloneFrom copies base state and all four flags, and Equals
 * compares exactly those four.
 */
using System.Windows;
using System.Windows.Controls;
using ModelProcessor.CommonSource;
using GTViewModelPalette;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
///     DataModel for <see cref="AbsTaskGroupModeDM">AbsTaskGroupMode</see>.
/// </summary>
[ActionGroupModeViewModel(typeof(AllModelComponentsVM))]
[GTXmlType("AllModelComponents")]
[TitleKey("Tasks_TaskGroup_Mode_AllModelComponents_Title"), DescriptionKey("Tasks_TaskGroup_Mode_AllModelComponents_Description")]
public sealed class AllModelComponentsDM : AbsTaskGroupModeDM, ModelProcessorControls.DataClasses.IDeepCopyable<AllModelComponentsDM>, ICloneable, IEquatable<AllModelComponentsDM> {
	[field: GTXmlField("IncludeCurrentModel")]
	public bool IncludeCurrentModel {
		get;
		set;
	}

	[field: GTXmlField("Recursive")]
	public bool Recursive {
		get;
		set;
	}

	/// <summary>
	/// Defaults: UseGeneric false and VisitOnce true; the other two flags start false.
	/// </summary>
	[field: GTXmlField("UseGeneric")]
	public bool UseGeneric {
		get;
		set;
	} = false;

	[field: GTXmlField("VisitOnce")]
	public bool VisitOnce {
		get;
		set;
	} = true;

	object ICloneable.Clone() => Clone();

	public override void CloneFrom(object instance) {
		base.CloneFrom(instance);
		this.IncludeCurrentModel = ((AllModelComponentsDM)instance).IncludeCurrentModel;
		this.Recursive = ((AllModelComponentsDM)instance).Recursive;
		this.UseGeneric = ((AllModelComponentsDM)instance).UseGeneric;
		this.VisitOnce = ((AllModelComponentsDM)instance).VisitOnce;
	}

	/// <summary>
	/// The new instance starts with the defaults, which CloneFrom then overwrites.
	/// </summary>
	public override AllModelComponentsDM Clone() {
		AllModelComponentsDM clone = new AllModelComponentsDM();
		clone.CloneFrom(this);
		return clone;
	}

	public bool Equals(AllModelComponentsDM? other) {
		if (other is null) return false;

		return this.IncludeCurrentModel == other.IncludeCurrentModel &&
			this.Recursive == other.Recursive &&
			this.UseGeneric == other.UseGeneric &&
			this.VisitOnce == other.VisitOnce;
	}

	public override bool Equals(object? obj) {
		if (this == obj) return true;
		if (obj is AllModelComponentsDM other) return Equals(other);
		return false;
	}

	/// <summary>
	/// With default values this reads "All Model Components (Recursive False Also Current False Use
	/// Generic False Visit Once True)".
	/// </summary>
	public override string ToString() => $"All Model Components (Recursive {Recursive} Also Current {IncludeCurrentModel} Use Generic {UseGeneric} Visit Once {VisitOnce})";
}
