using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.RemoveAllAnnotationsTask;

/// <summary>
/// View-Model for <see cref="RemoveAllAnnotationsTaskDM" />.
/// </summary>
[SettingsView(typeof(EmptyUi<RemoveAllAnnotationsTaskVM>))]
public sealed class RemoveAllAnnotationsTaskVM : AbsTaskVM
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RemoveAllAnnotationsTaskVM"/> class.
    /// </summary>
    /// <param name="dm">The data-model to wrap.</param>
    public RemoveAllAnnotationsTaskVM(RemoveAllAnnotationsTaskDM dm)
        : base(dm)
    {
    }
}
