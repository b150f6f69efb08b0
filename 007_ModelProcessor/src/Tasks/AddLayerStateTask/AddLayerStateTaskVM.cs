using ModelProcessor.Tasks.Attributes;


namespace ModelProcessor.Tasks.AddLayerStateTask;

/// <summary>
/// A ViewModel for the <see cref="AddLayerStateTaskDM"/> and its view.
/// </summary>
[SettingsView( typeof( AddLayerStateTaskView ) )]
public sealed class AddLayerStateTaskVM : AbsTaskVM
{
   #region Constructors
   #endregion
}
