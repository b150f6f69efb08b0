using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.SetAppearanceFromRGBTask;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ClearAppearanceTask;

/// <summary>
///   The data model for a clear appearance task
/// </summary>
[Categorized ( Category.Appearance )]
[TaskColor ( TaskColor.Removing )]
[TaskViewModel ( typeof ( ClearAppearanceTaskVM ) )]
[TitleKey ( "Tasks_ClearAppearanceTask_Title" )]
[DescriptionKey ( "Tasks_ClearAppearanceTask_Description" )]
[TaskScope ( Scope.Body )]
[HelpKey ( "mp_Task_ClearAppearance" )]
[Since ( 2024 ,
		9 ,
		9
)]
[GTXmlType ( "ClearAppearance" )]
public sealed class ClearAppearanceTaskDM :
	AbsTaskWithFeatureFilterDM ,
	IDeepCopyable<ClearAppearanceTaskDM> ,
	IEquatable<ClearAppearanceTaskDM>
{
	/// <summary>
	///   Gets or sets the scope of the actions
	/// </summary>
	[field: GTXmlField ( "InScope" )]
	public SetAppearanceScope InScope { get; set; }

	/// <summary>
	///   Gets or sets what to clear
	/// </summary>
	[field: GTXmlField ( "ClearScope" )]
	public ClearAppearanceScope ClearScope { get; set; }

	/// <summary>
	///   Gets or sets the color to clear
	/// </summary>
	[field: GTXmlField ( "ColorToClear" )]
	public Color ColorToClear { get; set; } = new () { A = 255 , R = 0 , G = 0 , B = 0 };

	/// <summary>
	///   Gets or sets the string representation of the color to clear
	/// </summary>
	[field: GTXmlField ( "ColorToClearString" )]
	public string ColorToClearString { get; set; } = "#000000";

	/// <summary>
	///   Gets or sets the name to clear
	/// </summary>
	[field: GTXmlField ( "NameToClear" )]
	public RegexValue NameToClear { get; set; } = new ();

	/// <summary>
	///   Gets or sets whether to recurse components
	/// </summary>
	[field: GTXmlField ( "RecurseAssemblyComponents" )]
	public bool RecurseComponents { get; set; } = true;

	/// <summary>
	///   Gets or sets whether to set component appearances
	/// </summary>
	[field: GTXmlField ( "SetComponentAppearanceTo" )]
	public SetAppearanceTo SetComponentAppearanceTo { get; set; }

	/// <inheritdoc/>
	[field: GTXmlField ( "CreoScope" )]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
	new ( CreoModelKindExtensions.AllSolidCreoModelKinds ()
				.Select ( v => new CreoModelTypes ( v ) )
	);

	/// <inheritdoc/>
	public override void CloneFrom ( object instance )
	{
		// The cast throws InvalidCastException if the instance is not a ClearAppearanceTaskDM.
		var other = (ClearAppearanceTaskDM)instance;
		// Color is a struct, and the enums and strings need no deep copy, so plain assignment is
		// enough for these properties.
		ColorToClear = other.ColorToClear;
		ColorToClearString = other.ColorToClearString;
		InScope = other.InScope;
		ClearScope = other.ClearScope;
		// NameToClear is cloned so the copy and the source do not share one mutable RegexValue.
		// Editing one would otherwise change the other.
		NameToClear = other.NameToClear.Clone ();
		SetComponentAppearanceTo = other.SetComponentAppearanceTo;
		RecurseComponents = other.RecurseComponents;
		// The base part is copied last, after this type's own properties.
		base.CloneFrom ( other );
	}

	/// <inheritdoc/>
	public override AbsTaskNodeDM Clone ()
	{
		// Clone builds a blank instance and lets CloneFrom do the copying, so the explicit
		// interface Clone can always cast the result back to this type.
		var result = new ClearAppearanceTaskDM ();
		result.CloneFrom ( this );
		return result;
	}

	/// <inheritdoc/>
	ClearAppearanceTaskDM IDeepCopyable<ClearAppearanceTaskDM>.Clone ()
		=> (ClearAppearanceTaskDM)Clone ();

	/// <inheritdoc/>
	public bool Equals ( ClearAppearanceTaskDM? other )
	{
		// ColorToClear and ColorToClearString are compared separately, so two tasks with the same
		// colour but different text count as unequal.
		return other is not null
				&&
				ReferenceEquals ( this ,
								other
				)
				||
				base.Equals ( other )
				&&
				ColorToClear == other.ColorToClear
				&&
				ColorToClearString == other.ColorToClearString
				&&
				InScope == other.InScope
				&&
				ClearScope == other.ClearScope
				&&
				SetComponentAppearanceTo == other.SetComponentAppearanceTo
				&&
				NameToClear.Equals ( other.NameToClear )
				&&
				RecurseComponents == other.RecurseComponents;
	}

	/// <inheritdoc/>
	public override bool Equals ( object? obj )
		=> ReferenceEquals ( this ,
							obj
			)
			||
			obj is ClearAppearanceTaskDM other
			&&
			Equals ( other );

	/// <inheritdoc/>
	public override string ToString ()
		=> $"{base.ToString ()} - Clear Appearances in {
			InScope}: {ClearScope} - {ColorToClear} ({
			ColorToClearString}) - {
			NameToClear}, for components: {
			SetComponentAppearanceTo} {RecurseComponents}";
}
