using CommunityToolkit.Mvvm.Input;

using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ComputeMassTask;
/// <summary>
///   The view model for a compute mass task
/// </summary>
[SettingsView ( typeof ( ComputeMassTaskView ) )]
public sealed class ComputeMassTaskVM : AbsTaskVM
{
	public ComputeMassTaskVM ( ComputeMassTaskDM dm ) : base ( dm )
	{
	}

	/// <summary>
	///   The <see cref="ComputeMassTaskDM"/> this ViewModel represents
	/// </summary>
	private ComputeMassTaskDM computeMassDm => (ComputeMassTaskDM)DataModel;

	/// <summary>
	///   Gets or sets the coordinate system
	/// </summary>
	public string CoordinateSystem
	{
		// The value is read from the data model on every get. An empty string is the default when
		// no coordinate system has been chosen.
		get => computeMassDm.CoordinateSystem;
		set
			=> SetDmProperty ( val => computeMassDm.CoordinateSystem = val ,
							CoordinateSystem ,
							value ,
							nameof ( CoordinateSystem ) ,
							true
			);
	}
}
