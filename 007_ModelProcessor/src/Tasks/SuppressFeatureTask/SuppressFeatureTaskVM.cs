using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SuppressFeatureTask;

/// <summary>
/// A view model for SuppressFeatureTaskDM.
/// v12.1.1
/// </summary>
[SettingsView(typeof(SuppressFeatureTaskView))]
public sealed class SuppressFeatureTaskVM : AbsTaskWithFeatureFilterVM
{
  /// <summary>
  /// Constructor.
  /// v12.1.1
  /// </summary>
  public SuppressFeatureTaskVM(SuppressFeatureTaskDM dm):base(dm)
  {
  }
}
