namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the view models of the tasks that copy, move or delete a file.
/// </summary>
public abstract class AbsFileOperationTaskVM : AbsTaskVM
{
    private readonly AbsFileOperationTaskDM _dm;

    protected AbsFileOperationTaskVM(AbsFileOperationTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public string SourceFile
    {
        get => _dm.SourceFile;
        set => SetDmProperty(val => _dm.SourceFile = val, SourceFile, value);
    }

    public string TargetFile
    {
        get => _dm.TargetFile;
        set => SetDmProperty(val => _dm.TargetFile = val, TargetFile, value);
    }
}
