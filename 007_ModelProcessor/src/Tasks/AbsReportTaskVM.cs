namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the view models of the report tasks: the name of the report definition the task
/// writes to.
/// </summary>
public abstract class AbsReportTaskVM : AbsTaskVM
{
    private readonly AbsReportTaskDM _dm;

    protected AbsReportTaskVM(AbsReportTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public string ReportName
    {
        get => _dm.ReportName;
        set => SetDmProperty(val => _dm.ReportName = val, ReportName, value);
    }
}
