/*
 * View model for the explode-state task whose Name reads straight from the data model and writes
 * through SetDmProperty, passing the current and new values.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.AddExplodeStateTask;

[SettingsView(typeof(AddExplodeStateTaskView))]
public sealed class AddExplodeStateTaskVM : AbsTaskVM
{
    private AddExplodeStateTaskDM _dataModel;

    public AddExplodeStateTaskVM(AddExplodeStateTaskDM dm) : base(dm)
    {
        _dataModel = dm;
    }

    #region public properties

    #region Name

    public string Name
    {
        get => _dataModel.Name;
        set => SetDmProperty(val => _dataModel.Name = val, Name, value);
    }

    #endregion

    #endregion
}
