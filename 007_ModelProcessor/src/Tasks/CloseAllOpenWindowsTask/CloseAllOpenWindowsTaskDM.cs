/*
 * Holds the settings for a task that closes all open windows, usable in the header, body and
 * footer. Its one setting of its own says whether models that are not displayed get erased, and it
 * defaults to true. The default scope covers every Creo model kind. CloneFrom copies the base
 * state and then the erase flag. Equals compares the base state and then the flag, so a clone made
 * by Clone equals its source.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.CloseAllOpenWindowsTask;

/// <summary>
///   The data model for a task to close all open windows.
/// </summary>
[Categorized ( Category.Environment )]
[TaskColor ( TaskColor.Environment )]
[TaskViewModel ( typeof ( CloseAllOpenWindowsTaskVM ) )]
[TitleKey ( "Tasks_CloseAllOpenWindowsTask_Title" )]
[DescriptionKey ( "Tasks_CloseAllOpenWindowsTask_Description" )]
[TaskScope ( Scope.Header ,
			Scope.Body ,
			Scope.Footer
)]
[HelpKey ( "mp_Task_CloseOpenWindows" )]
[Since ( 2024 ,
		12 ,
		5
)]
[GTXmlType ( "CloseAllOpenWindows" )]
public sealed class CloseAllOpenWindowsTaskDM :
	AbsTaskDM ,
	IDeepCopyable<CloseAllOpenWindowsTaskDM> ,
	IEquatable<CloseAllOpenWindowsTaskDM>
{
	/// <summary>
	///   Gets or sets whether to erase not-displayed models
	/// </summary>
	[field: GTXmlField ( "EraseUndisplayedModels" )]
	public bool EraseUndisplayedModels { get; set; } = true;

	/// <inheritdoc/>
	[field: GTXmlField ( "CreoScope" )]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
	new ( CreoModelKindExtensions.AllCreoModelKinds ()
				.Select ( v => new CreoModelTypes ( v ) )
	);

	/// <inheritdoc/>
	public override void CloneFrom ( object instance )
	{
		// The cast throws InvalidCastException for any other type, so callers must pass a
		// CloseAllOpenWindowsTaskDM.
		var other = (CloseAllOpenWindowsTaskDM)instance;
		base.CloneFrom ( other );
		EraseUndisplayedModels = other.EraseUndisplayedModels;
	}

	public override AbsTaskNodeDM Clone ()
	{
		var result = new CloseAllOpenWindowsTaskDM ();
		result.CloneFrom ( this );
		return result;
	}

	/// <inheritdoc/>
	CloseAllOpenWindowsTaskDM IDeepCopyable<CloseAllOpenWindowsTaskDM>.Clone ()
		=> (CloseAllOpenWindowsTaskDM)Clone ();

	/// <inheritdoc/>
	public bool Equals ( CloseAllOpenWindowsTaskDM? other )
	{
		// A null argument is rejected here, before any base comparison is attempted.
		if ( other is null )
		{
			return false;
		}

		// The same instance short-circuits to true. Otherwise both the base state and the erase
		// flag must match: two separate copies that differ only by true versus false are unequal.
		return ReferenceEquals ( this ,
								other
				)
				||
				base.Equals ( other )
				&&
				EraseUndisplayedModels.Equals ( other.EraseUndisplayedModels );
	}

	/// <inheritdoc/>
	public override bool Equals ( object? obj )
		=> ReferenceEquals ( this ,
							obj
			)
			||
			obj is CloseAllOpenWindowsTaskDM other
			&&
			Equals ( other );

	/// <inheritdoc/>
	public override string ToString ()
		=> $"{base.ToString ()} - Close all windows, erase: {EraseUndisplayedModels}";
}
