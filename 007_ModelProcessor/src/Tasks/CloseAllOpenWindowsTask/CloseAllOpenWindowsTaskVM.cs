using System.Windows;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;


namespace ModelProcessor.Tasks.CloseAllOpenWindowsTask;

/// <summary>
///   The view model for a task to close all open windows.
/// </summary>
[SettingsView ( typeof ( CloseAllOpenWindowsTaskView )
)]
public sealed class CloseAllOpenWindowsTaskVM : AbsTaskVM
{
	public CloseAllOpenWindowsTaskVM ( CloseAllOpenWindowsTaskDM dm ) : base ( dm )
	{
	}

	/// <summary>
	///   The <see cref="CloseAllOpenWindowsTaskDM"/> this ViewModel represents
	/// </summary>
	private CloseAllOpenWindowsTaskDM closeAllOpenWindowsDm => (CloseAllOpenWindowsTaskDM)DataModel;

	/// <summary>
	///   Gets or sets whether undisplayed models should be erased
	/// </summary>
	public bool EraseUndisplayedModels
	{
		// The value is read from the data model on every get, so the saved flag and the displayed
		// flag always match.
		get => closeAllOpenWindowsDm.EraseUndisplayedModels;
		set
			=> SetDmProperty ( val => closeAllOpenWindowsDm.EraseUndisplayedModels = val ,
								EraseUndisplayedModels ,
								value ,
								nameof ( EraseUndisplayedModels ) ,
								true
			);
	}
}
