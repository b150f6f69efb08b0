/*
 * Holds the settings for a task that computes mass properties and is allowed only in the body
 * section. Its one setting of its own is the name of the coordinate system to use. Its default
 * model scope is limited to parts and assemblies rather than every model kind. Clone and CloneFrom
 * copy the base state and then the name. Equality requires matching base state plus an exact name
 * match.
 */
using System;
using System.Collections.ObjectModel;

using CyraRel.Attributes;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ComputeMassTask;

/// <summary>
///   A task to compute the mass etc. of an assembly
/// </summary>
[Categorized ( Category.Model )]
[TaskColor ( TaskColor.Environment )]
[TaskViewModel ( typeof ( ComputeMassTaskVM ) )]
[TitleKey ( "Tasks_ComputeMassTask_Title" )]
[DescriptionKey ( "Tasks_ComputeMassTask_Description" )]
[TaskScope ( Scope.Body )]
[HelpKey ( "mp_Task_ComputeMass" )]
[Since ( 2024 ,
		2 ,
		23
)]
[GTXmlType ( "ComputeMass" )]
public sealed class ComputeMassTaskDM :
	AbsTaskDM ,
	IDeepCopyable<ComputeMassTaskDM> ,
	IEquatable<ComputeMassTaskDM>
{
	/// <summary>
	///   Gets or sets the coordinate system to use
	/// </summary>
	[field: GTXmlField ( "CoordinateSystem" )]
	public string CoordinateSystem { get; set; } = "";

	/// <inheritdoc/>
	[field: GTXmlField ( "CreoScope" )]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
	new ()
	{
		new CreoModelTypes ( CreoModelKind.Part ) ,
		new CreoModelTypes ( CreoModelKind.Assembly ),
	};

	/// <inheritdoc/>
	public override void CloneFrom ( object instance )
	{
		var other = (ComputeMassTaskDM)instance;
		base.CloneFrom ( other );
		// Strings are immutable, so sharing the reference still gives the clone a value that
		// cannot change under it.
		CoordinateSystem = other.CoordinateSystem;
	}
	/// <inheritdoc/>
	public override AbsTaskNodeDM Clone ()
	{
		var result = new ComputeMassTaskDM ();
		result.CloneFrom ( this );
		return result;
	}

	/// <inheritdoc/>
	ComputeMassTaskDM IDeepCopyable<ComputeMassTaskDM>.Clone () => (ComputeMassTaskDM)Clone ();

	/// <inheritdoc/>
	public bool Equals ( ComputeMassTaskDM? other )
	{
		// The name comparison uses string.Equals, which is ordinal and case-sensitive, so
		// coordinate system names "CS0" and "cs0" make two tasks unequal.
		return other is not null
				&&
				ReferenceEquals ( this , other )
				||
				base.Equals ( other )
				&&
				CoordinateSystem.Equals ( other.CoordinateSystem );
	}

	/// <inheritdoc/>
	public override bool Equals ( object? obj )
		=> ReferenceEquals ( this , obj )
			|| obj is ComputeMassTaskDM other && Equals ( other );

	/// <inheritdoc/>
	public override string ToString () => base.ToString ()
											+ " - Compute Mass in coordinate system \""
											+ CoordinateSystem + "\"";
}
