using ModelProcessor.CommonSource.BodyFilter;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the view models of tasks that work on the bodies their body filter lets through.
/// </summary>
public abstract class AbsTaskWithBodyFilterVM : AbsTaskVM
{
    private readonly AbsTaskWithBodyFilterDM _dm;
    private BodyFilterVM _bodyFilter;

    protected AbsTaskWithBodyFilterVM(AbsTaskWithBodyFilterDM dm) : base(dm)
    {
        _dm = dm;
        _bodyFilter = new BodyFilterVM(dm.BodyFilter);
    }

    /// <summary>
    /// The filter of the bodies the task works on; setting it stores the filter's data model.
    /// </summary>
    public BodyFilterVM BodyFilter
    {
        get => _bodyFilter;
        set
        {
            _dm.BodyFilter = value.DataModel;
            SetProperty(ref _bodyFilter, value);
        }
    }

    public bool BodyFilterEnabled
    {
        get => _dm.BodyFilterEnabled;
        set => SetDmProperty(val => _dm.BodyFilterEnabled = val, BodyFilterEnabled, value);
    }
}
