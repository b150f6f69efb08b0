using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.RegenerateModelTask;

/// <summary>
/// View-Model for <see cref="RegenerateModelTaskDM" />.
/// </summary>
[SettingsView(typeof(RegenerateModelTaskView))]
public sealed class RegenerateModelTaskVM : AbsTaskVM
{
    /// <summary>
    /// The wrapped data-model; every property below reads from it and writes to it.
    /// </summary>
    private RegenerateModelTaskDM dm;

    /// <summary>
    /// Initializes a new instance of the <see cref="RegenerateModelTaskVM"/> class.
    /// </summary>
    /// <param name="dm">The data-model to wrap.</param>
    public RegenerateModelTaskVM(RegenerateModelTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    /// <summary>
    /// Gets / sets whether the model should be reloaded in memory by means of force re-generation.
    /// </summary>
    public bool ForceRegeneration
    {
        get => dm.ForceRegeneration;
        // Writes go through SetDmProperty with both the current and the new value instead of
        // setting dm directly.
        set => SetDmProperty(val => dm.ForceRegeneration = val, ForceRegeneration, value);
    }

    /// <summary>
    /// Gets / sets whether the model's tree should be refreshed when loaded.
    /// </summary>
    public bool RefreshModelTree
    {
        get => dm.RefreshModelTree;
        set => SetDmProperty(val => dm.RefreshModelTree = val, RefreshModelTree, value);
    }

    /// <summary>
    /// This exposes the data-model's MaxNumberOfRuns for binding, following the same pattern as the
    /// other properties.
    /// </summary>
    public int MaxNumberOfRuns
    {
        get => dm.MaxNumberOfRuns;
        set => SetDmProperty(val => dm.MaxNumberOfRuns = val, MaxNumberOfRuns, value);
    }
}
