using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.DeleteBodyTask;

/// <summary>
/// The settings view is found through this attribute, so the view type must have a constructor
/// taking this viewmodel.
/// </summary>
[SettingsView(typeof(DeleteBodyTaskView))]
public sealed class DeleteBodyTaskVM : AbsTaskWithBodyFilterVM
{
    /// <summary>
    /// Constructor of the viewmodel holding all data and logic for a DeleteBody task.
    /// </summary>
    /// <param name="dm"> The task that holds all data of this task.</param>
    public DeleteBodyTaskVM(DeleteBodyTaskDM dm) : base(dm)
    {
    }
}
