using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.RemoveFeatureTask;

/// <summary>
/// View model for <see cref="RemoveFeatureTaskDM"/>.
/// </summary>
[SettingsView(typeof(RemoveFeatureTaskView))]
public sealed class RemoveFeatureTaskVM : AbsTaskWithFeatureFilterVM
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RemoveFeatureTaskVM"/> class.
    /// </summary>
    /// <param name="dm">The data-model to wrap.</param>
    public RemoveFeatureTaskVM(RemoveFeatureTaskDM dm)
        : base(dm)
    {
    }
}
