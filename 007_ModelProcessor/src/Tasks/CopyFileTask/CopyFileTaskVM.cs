using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using MahApps.Metro.Controls.Dialogs;

using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.CopyFileTask;

/// <summary>
///   The view model for a copy file task
/// </summary>
[SettingsView ( typeof ( CopyFileTaskView )
)]
public sealed class CopyFileTaskVM : AbsFileOperationTaskVM
{
	public CopyFileTaskVM ( CopyFileTaskDM dm ) : base ( dm )
	{
	}

	/// <summary>
	///   The <see cref="CopyFileTaskDM"/> this ViewModel represents
	/// </summary>
	private CopyFileTaskDM copyFileDm => (CopyFileTaskDM)DataModel;

	/// <summary>
	///   Gets or sets whether to create directories.
	/// </summary>
	public bool CreateDirectoriesIfNotExist
	{
		// The value is read from the data model on every get, so the view model keeps no separate
		// copy that could drift.
		get => copyFileDm.CreateDirectoriesIfNotExist;
		set
			=> SetDmProperty ( val => copyFileDm.CreateDirectoriesIfNotExist = val ,
								CreateDirectoriesIfNotExist ,
								value ,
								nameof ( CreateDirectoriesIfNotExist ) ,
								true
			);
	}
}
