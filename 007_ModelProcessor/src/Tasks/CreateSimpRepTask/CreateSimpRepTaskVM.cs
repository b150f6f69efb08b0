using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.CreateSimpRepTask;

/// <summary>
/// A viewmodel class meant to hold all relevant data and logic of a task.
/// </summary>
[SettingsView(typeof(CreateSimpRepTaskView))]
public sealed class CreateSimpRepTaskVM : AbsTaskVM
{
    private CreateSimpRepTaskDM _dataModel;

    public CreateSimpRepTaskVM(CreateSimpRepTaskDM dm) : base(dm)
    {
        _dataModel = dm;
    }

    /// <summary>
    /// The name of the simplified representation to create.
    /// </summary>
    public string Name
    {
        get => _dataModel.Name;
        // The trailing true is passed to SetDmProperty together with the old value, so each change
        // can be recorded for undo.
        set => this.SetDmProperty<string>(val => _dataModel.Name = val, Name, value, nameof(Name), true);
    }

    /// <summary>
    /// The type of the simplified representation to create.
    /// </summary>
    public SimpRepType Type
    {
        get => _dataModel.Type;
        set => this.SetDmProperty<SimpRepType>(val => _dataModel.Type = val, Type, value, nameof(Type), true);
    }
}
