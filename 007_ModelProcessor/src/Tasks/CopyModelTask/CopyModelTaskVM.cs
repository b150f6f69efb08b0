using System.Collections.ObjectModel;
using System.Windows;

using CommunityToolkit.Mvvm.Input;

using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.CopyModelTask;

/// <summary>
///   The view model for a copy model task
/// </summary>
[SettingsView ( typeof ( CopyModelTaskView )
)]
public sealed class CopyModelTaskVM : AbsTaskVM
{
	public CopyModelTaskVM ( CopyModelTaskDM dm ) : base ( dm )
	{
	}

	/// <summary>
	///   The <see cref="CopyModelTaskDM"/> this ViewModel represents
	/// </summary>
	private CopyModelTaskDM copyModelDm => (CopyModelTaskDM)DataModel;

	/// <summary>
	///   Gets or sets the regular expression names
	/// </summary>
	public ObservableCollection<RegexValueTuple> Names
	{
		// The collection comes straight from the data model, so edits made in the view change the
		// saved task directly.
		get => copyModelDm.Names;
		set
			=> SetDmProperty (
				val => copyModelDm.Names = val ,
				Names ,
				value ,
				nameof ( Names ) ,
				true );
	}
}
