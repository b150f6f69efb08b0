using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.MoveFileTask;

/// <summary>
/// View-Model for <see cref="MoveFileTaskDM"/>.
/// </summary>
[SettingsView(typeof(MoveFileTaskView))]
public sealed class MoveFileTaskVM : AbsFileOperationTaskVM
{
    private MoveFileTaskDM dm;

    public MoveFileTaskVM(MoveFileTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    /// <summary>
    /// Gets / sets whether the target directory should be created if it does not exist.
    /// </summary>
    public bool CreateDirectoriesIfNotExist
    {
        get => dm.CreateDirectoriesIfNotExist;
        // Writes go through SetDmProperty with the current and the new value; the base
        // file-operation settings are handled by AbsFileOperationTaskVM.
        set => SetDmProperty(val => dm.CreateDirectoriesIfNotExist = val, CreateDirectoriesIfNotExist, value);
    }
}
