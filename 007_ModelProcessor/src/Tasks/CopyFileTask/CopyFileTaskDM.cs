/*
 * Holds the settings for a copy-file task built on the shared file-operation task model. It adds
 * one flag that says whether missing directories are created, and the flag defaults to true. The
 * default scope lists every Creo model kind. CloneFrom copies the flag and then hands the rest to
 * the base file-operation copy. Equals combines the base comparison with the flag, so Clone yields
 * an equal task.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

using NLog;

namespace ModelProcessor.Tasks.CopyFileTask;

/// <summary>
///   The data model for a copy file task
/// </summary>
[Categorized ( Category.File )]
[TaskColor ( TaskColor.Adding )]
[TaskViewModel ( typeof ( CopyFileTaskVM ) )]
[TitleKey ( "Tasks_CopyFileTask_Title" )]
[DescriptionKey ( "Tasks_CopyFileTask_Description" )]
[TaskScope ( Scope.Header ,
			Scope.Body ,
			Scope.Footer
)]
[Since ( 2026 ,
		4 ,
		10
)]
[HelpKey ( "mp_Task_CopyFile" )]
[GTXmlType ( "CopyFile" )]
public sealed class CopyFileTaskDM :
	AbsFileOperationTaskDM ,
	IDeepCopyable<CopyFileTaskDM> ,
	IEquatable<CopyFileTaskDM>
{
	/// <summary>
	///   Gets or sets whether directories are created if they do not exist
	/// </summary>
	[field: GTXmlField ( "CreateDirectoriesIfNotExist" )]
	public bool CreateDirectoriesIfNotExist { get; set; } = true;

	/// <inheritdoc/>
	[field: GTXmlField ( "CreoScope" )]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
	new ( CreoModelKindExtensions.AllCreoModelKinds ()
				.Select ( v => new CreoModelTypes ( v ) )
	);
	/// <summary>
	///   Clones the specified instance
	/// </summary>
	/// <param name="instance"> The instance which properties should be cloned</param>
	public override void CloneFrom ( object instance )
	{
		// The cast throws InvalidCastException for any other type, so callers must pass a
		// CopyFileTaskDM.
		var other = (CopyFileTaskDM)instance;
		CreateDirectoriesIfNotExist = other.CreateDirectoriesIfNotExist;
		base.CloneFrom ( other );
	}

	/// <inheritdoc/>
	public override AbsTaskNodeDM Clone ()
	{
		// Building a new object and filling it through CloneFrom keeps the copy logic in one
		// place, and both the AbsTaskNodeDM and the IDeepCopyable Clone paths go through it.
		var result = new CopyFileTaskDM ();
		result.CloneFrom ( this );
		return result;
	}

	/// <inheritdoc/>
	CopyFileTaskDM IDeepCopyable<CopyFileTaskDM>.Clone () => (CopyFileTaskDM)Clone ();

	/// <inheritdoc/>
	public bool Equals ( CopyFileTaskDM? other )
	{
		// A separate instance counts as equal only when the base file-operation state matches and
		// both flags agree: true versus false makes them unequal.
		return other is not null
				&&
				ReferenceEquals ( this ,
								other
				)
				||
				base.Equals ( other )
				&&
				CreateDirectoriesIfNotExist == other.CreateDirectoriesIfNotExist;
	}

	/// <inheritdoc/>
	public override bool Equals ( object? obj )
		=> ReferenceEquals ( this , obj )
			|| obj is CopyFileTaskDM other && Equals ( other );

	/// <inheritdoc/>
	public override string ToString () => $"{base.ToString ()} - Copy (Create Directories {
		CreateDirectoriesIfNotExist})";
}
