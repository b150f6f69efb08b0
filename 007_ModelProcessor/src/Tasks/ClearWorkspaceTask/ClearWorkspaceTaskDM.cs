/*
 * Describes a clear-workspace task that can be placed in the header, body or footer and has no
 * settings of its own besides its default model scope, which lists every Creo model kind and is
 * stored under the CreoScope XML field. Cloning builds a fresh instance and fills it through the
 * inherited CloneFrom. Equality adds only a same-reference shortcut on top of the base comparison.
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


namespace ModelProcessor.Tasks.ClearWorkspaceTask;
/// <summary>
///   The data model for a clear workspace task
/// </summary>
[Categorized ( Category.Windchill )]
[TaskColor ( TaskColor.Removing )]
[TaskViewModel ( typeof ( ClearWorkspaceTaskVM ) )]
[TitleKey ( "Tasks_ClearWorkspaceTask_Title" )]
[DescriptionKey ( "Tasks_ClearWorkspaceTask_Description" )]
[TaskScope ( Scope.Header ,
			Scope.Body ,
			Scope.Footer
)]
[HelpKey ( "mp_Task_ClearWorkspace" )]
[Since ( 2024 ,
		10 ,
		15
)]
[GTXmlType ( "ClearWorkspace" )]
public sealed class ClearWorkspaceTaskDM :
	AbsTaskDM ,
	IDeepCopyable<ClearWorkspaceTaskDM> ,
	IEquatable<ClearWorkspaceTaskDM>
{
	/// <inheritdoc/>
	[field: GTXmlField ( "CreoScope" )]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
	new ( CreoModelKindExtensions.AllCreoModelKinds ()
				.Select ( v => new CreoModelTypes ( v ) )
	);

	/// <inheritdoc/>
	public override AbsTaskNodeDM Clone ()
	{
		// The new instance starts with the default full scope, which CloneFrom then overwrites
		// with this task's state. No CloneFrom override is declared in this class, so the base
		// version does all the copying.
		var result = new ClearWorkspaceTaskDM ();
		result.CloneFrom ( this );
		return result;
	}

	/// <inheritdoc/>
	ClearWorkspaceTaskDM IDeepCopyable<ClearWorkspaceTaskDM>.Clone ()
		=> (ClearWorkspaceTaskDM)Clone ();

	/// <inheritdoc/>
	public bool Equals ( ClearWorkspaceTaskDM? other )
	{
		return other is not null
				&&
				ReferenceEquals ( this ,
								other
				)
				||
				base.Equals ( other );
	}

	/// <inheritdoc/>
	public override bool Equals ( object? obj )
		=> ReferenceEquals ( this ,
							obj
			)
			||
			obj is ClearWorkspaceTaskDM other
			&&
			Equals ( other );

	/// <inheritdoc/>
	public override string ToString () => base.ToString () + " - Clear Workspace";
}
