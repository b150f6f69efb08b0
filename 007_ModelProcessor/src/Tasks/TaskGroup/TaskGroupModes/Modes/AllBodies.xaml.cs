/*
 * Holds the settings of one task group mode (body activation, hiding of other bodies, a user
 * variable name and an optional body filter), plus the user control that edits them through
 * AllBodiesVM. TaskGroupModeManager reads the ActionGroupModeViewModel attribute to pair this data
 * model with AllBodiesVM, and GetAllModes creates it through its implicit parameterless
 * constructor, so that constructor must stay.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.BodyFilter;
using System.Windows;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Interaction logic for AllBodies.xaml
/// </summary>
public partial class AllBodiesView : System.Windows.Controls.UserControl {
	/// <summary>
	/// DataContext is set before InitializeComponent so the bindings created there resolve against
	/// the view model at once.
	/// </summary>
	public AllBodiesView(AllBodiesVM viewModel) {
		this.DataContext = viewModel;
		InitializeComponent();
	}
}

/// <summary>
///     DataModel for <see cref="AbsTaskGroupModeDM">AbsTaskGroupMode</see>.
/// </summary>
[ActionGroupModeViewModel(typeof(AllBodiesVM))]
[GTXmlType("AllBodies")]
[TitleKey("Tasks_TaskGroup_Mode_AllBodies_Title"), DescriptionKey("Tasks_TaskGroup_Mode_AllBodies_Description")]
[Since(2026, 3, 12)]
public sealed class AllBodiesDM : AbsTaskGroupModeDM, ModelProcessorControls.DataClasses.IDeepCopyable<AllBodiesDM>, ICloneable, IEquatable<AllBodiesDM> {
	/// <summary>
	/// The field: target puts the XML name on the backing field; the default of true means a new
	/// instance sets each body active.
	/// </summary>
	[field: GTXmlField("SetEachBodyActive")]
	public bool SetEachBodyActive { get; set; } = true;

	[field: GTXmlField("HideAllOtherBodies")]
	public bool HideAllOtherBodies {
		get;
		set;
	}

	[field: GTXmlField("StoreBodyNameToUserVariable")]
	public string StoreBodyNameToUserVariable {
		get;
		set;
	} = "";

	[field: GTXmlField("BodyFilter")]
	public BodyFilterDM BodyFilter {
		get;
		set;
	} = new BodyFilterDM();

	[field: GTXmlField("BodyFilterEnabled")]
	public bool BodyFilterEnabled {
		get;
		set;
	} = false;

	object ICloneable.Clone() => Clone();

	/// <summary>
	/// base.CloneFrom runs first so inherited state is copied too; the cast throws
	/// InvalidCastException when instance is not an AllBodiesDM.
	/// </summary>
	public override void CloneFrom(object instance) {
		base.CloneFrom(instance);
		this.SetEachBodyActive = ((AllBodiesDM)instance).SetEachBodyActive;
		this.HideAllOtherBodies = ((AllBodiesDM)instance).HideAllOtherBodies;
		this.StoreBodyNameToUserVariable = ((AllBodiesDM)instance).StoreBodyNameToUserVariable;
		// The filter is taken through BodyFilterDM.Clone rather than by assigning the reference;
		// the other four members are bools and a string, assigned directly.
		this.BodyFilter = ((AllBodiesDM)instance).BodyFilter.Clone();
		this.BodyFilterEnabled = ((AllBodiesDM)instance).BodyFilterEnabled;
	}

	public override AllBodiesDM Clone() {
		AllBodiesDM clone = new AllBodiesDM();
		clone.CloneFrom(this);
		return clone;
	}

	public bool Equals(AllBodiesDM? other) {
		if (other is null) return false;

		return this.SetEachBodyActive == other.SetEachBodyActive &&
			this.HideAllOtherBodies == other.HideAllOtherBodies &&
			this.BodyFilter.Equals(other.BodyFilter) &&
			this.BodyFilterEnabled == other.BodyFilterEnabled &&
			this.StoreBodyNameToUserVariable == other.StoreBodyNameToUserVariable;
	}

	public override bool Equals(object? obj) {
		// The same instance returns true; null or any other type returns false.
		if (this == obj) return true;
		if (obj is AllBodiesDM other) return Equals(other);
		return false;
	}

	/// <summary>
	/// With HideAllOtherBodies true, the variable set to BodyName and other values at their
	/// defaults, this gives "All Bodies (True, True, BodyName) with filter &lt;filter text&gt;
	/// (False)".
	/// </summary>
	public override string ToString() => $"All Bodies ({SetEachBodyActive}, {HideAllOtherBodies}, {StoreBodyNameToUserVariable}) with filter {BodyFilter} ({BodyFilterEnabled})";
}
