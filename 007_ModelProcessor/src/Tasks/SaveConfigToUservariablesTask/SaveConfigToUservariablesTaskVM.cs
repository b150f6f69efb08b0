/*
 * Binds ConfigName and the Keys collection of a SaveConfigToUservariablesTaskDM. Keys returns the
 * data model's own collection, so items edited in place change the data model without passing
 * through the setter.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SaveConfigToUservariablesTask;

[SettingsView(typeof(SaveConfigToUservariablesTaskView))]
public sealed class SaveConfigToUservariablesTaskVM : AbsTaskVM
{
  private readonly SaveConfigToUservariablesTaskDM _dm;

  public SaveConfigToUservariablesTaskVM(SaveConfigToUservariablesTaskDM dm) : base(dm)
  {
    _dm = dm;
  }

  /// <summary>
  /// Narrows the base DataModel to the concrete type.
  /// </summary>
  public override SaveConfigToUservariablesTaskDM DataModel => _dm;

  public string ConfigName
  {
    get => _dm.ConfigName;
    set => SetDmProperty(val => _dm.ConfigName = val, ConfigName, value);
  }

  public ObservableCollection<RegexValue> Keys
  {
    get => _dm.Keys;
    set => SetDmProperty(val => _dm.Keys = val, Keys, value);
  }
}
