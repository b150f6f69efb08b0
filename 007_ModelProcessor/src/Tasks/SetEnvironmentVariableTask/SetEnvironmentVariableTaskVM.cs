/*
 * Exposes the environment-variable task's VariableName and VariableValue strings to its settings
 * view; both read from the wrapped data model and both write through SetDmProperty with the
 * current and new value.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetEnvironmentVariableTask;

[SettingsView(typeof(SetEnvironmentVariableTaskView))]
public sealed class SetEnvironmentVariableTaskVM : AbsTaskVM
{
  private readonly SetEnvironmentVariableTaskDM _dm;

  public SetEnvironmentVariableTaskVM(SetEnvironmentVariableTaskDM dm) : base(dm)
  {
    _dm = dm;
  }

  public override SetEnvironmentVariableTaskDM DataModel => _dm;

  public string VariableName
  {
    get => _dm.VariableName;
    set => SetDmProperty(val => _dm.VariableName = val, VariableName, value);
  }

  public string VariableValue
  {
    get => _dm.VariableValue;
    set => SetDmProperty(val => _dm.VariableValue = val, VariableValue, value);
  }
}
