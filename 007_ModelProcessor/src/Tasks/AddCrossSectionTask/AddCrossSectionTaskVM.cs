/*
 * View model behind AddCrossSectionTaskView. Its four properties read the AddCrossSectionTaskDM
 * directly and write through SetDmProperty, so the data model stays the only store of the
 * settings.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.AddCrossSectionTask;

[SettingsView(typeof(AddCrossSectionTaskView))]
public sealed class AddCrossSectionTaskVM : AbsTaskVM
{
    private readonly AddCrossSectionTaskDM _dataModel;

    public AddCrossSectionTaskVM(AddCrossSectionTaskDM dm) : base(dm)
    {
        _dataModel = dm;
    }

    /// <summary>
    /// Narrows DataModel to the concrete type so callers reach the cross-section fields without
    /// casting.
    /// </summary>
    public override AddCrossSectionTaskDM DataModel => _dataModel;

    public string NewName
    {
        get => _dataModel.NewName;
        set => SetDmProperty(val => _dataModel.NewName = val, NewName, value);
    }

    public NewCrossSectionType NewType
    {
        get => _dataModel.NewType;
        set => SetDmProperty(val => _dataModel.NewType = val, NewType, value);
    }

    public RegexValue PlaneName
    {
        get => _dataModel.PlaneName;
        set => SetDmProperty(val => _dataModel.PlaneName = val, PlaneName, value);
    }

    public string Distance
    {
        get => _dataModel.Distance;
        set => SetDmProperty(val => _dataModel.Distance = val, Distance, value);
    }
}
