using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

/// <summary>
/// A panel with a bunch of child controls.
/// On a higher level, this would be a Row or Column, but when it's just a panel,
/// these objects read from left to right, then top to bottom.
/// </summary>
[TitleKey("UserInputDialog_Panel_Title")]
[DescriptionKey("UserInputDialog_Panel_Description")]
[Categorized(UIDCategory.Panels)]
[GTXmlType("UIDPanel")]
[ViewModel(typeof(UserInputDialogPanelVM))]
[HideFromPalette("This is a control that is only meant for debugging and for including inside other controls")]
[Since(2024, 9, 27)]
public sealed class UserInputDialogPanelDM : AbsUserInputDialogElementDM, IEquatable<UserInputDialogPanelDM>, IDeepCopyable<UserInputDialogPanelDM>
{
	/// <summary>
	/// The list of children contained or owned by this panel.
	/// </summary>
	[field: GTXmlField("Children")]
	public ObservableCollection<AbsUserInputDialogElementDM> ChildrenObservable { get; set; } = [];

	/// <summary>
	/// Returns the same collection instance as ChildrenObservable, so edits through either name
	/// land in one list and are serialized under "Children".
	/// </summary>
	public override ObservableCollection<AbsUserInputDialogElementDM> Children => ChildrenObservable;

	/// <summary>
	/// Goes through the explicit IDeepCopyable clone so the copy is a fresh panel whose children
	/// are cloned too, not shared with this panel.
	/// </summary>
	public override AbsUserInputDialogElementDM Clone()
		=> ((IDeepCopyable<UserInputDialogPanelDM>)this).Clone();

	public bool Equals(UserInputDialogPanelDM? other)
	{
		if (other == null)
			return false;
		if (ReferenceEquals(this, other))
			return true;

		// Children are compared in order with their own Equals, so the same elements in a
		// different order make the panels unequal.
		return
			base.Equals(other) &&
			Children.SequenceEqual(other.Children);
	}

	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;
		// An object of any other type, or null, becomes null here and so compares unequal.
		return Equals(obj as UserInputDialogPanelDM);
	}

	UserInputDialogPanelDM IDeepCopyable<UserInputDialogPanelDM>.Clone()
	{
		UserInputDialogPanelDM tmp = new();
		// Copying goes through CloneFrom so base fields and children are filled by the same path
		// used when copying onto an existing panel.
		tmp.CloneFrom(this);
		return tmp;
	}

	public override void CloneFrom(object instance)
	{
		base.CloneFrom(instance);
		UserInputDialogPanelDM rhs = (UserInputDialogPanelDM)instance;
		// Each child is cloned on its own, so the copy and the source never share child elements;
		// the list is replaced, not cleared, so earlier subscribers keep the old collection.
		ChildrenObservable = new ObservableCollection<AbsUserInputDialogElementDM>(rhs.ChildrenObservable.Select(c => c.Clone()));
	}

	public override string ToString()
	{
		// Children are listed through their own ToString, so nested panels print nested brackets.
		return base.ToString() + $" Panel [{string.Join(", ", Children)}]";
	}
}
