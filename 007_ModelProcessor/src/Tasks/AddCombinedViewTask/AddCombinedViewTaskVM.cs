/*
 * View model for the task that adds a combined view, extending the shared combined-view editing
 * base with one Name property that reads from and writes to the data model.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;


namespace ModelProcessor.Tasks.AddCombinedViewTask
{
  /// <summary>
  /// The viewmodel for the <see cref="AddCombinedViewTask"/>.
  /// </summary>
  [SettingsView(typeof(AddCombinedViewTaskView))]
  public sealed class AddCombinedViewTaskVM
    : AbsEditCombinedViewTaskVM
  {
    /// <summary>
    /// The data model.
    /// </summary>
    private AddCombinedViewTaskDM _dataModel;

    /// <summary>
    /// The data model goes to the base constructor and is also kept here with its concrete type, so
    /// Name can reach it without a cast.
    /// </summary>
    public AddCombinedViewTaskVM(AddCombinedViewTaskDM dm)
      : base(dm)
    {
      _dataModel = dm;
    }

    /*
     ********************************************************************************************
     * PROPERTIES
     ********************************************************************************************
     */

    #region Name

    /// <summary>
    /// The name.
    /// </summary>
    public string Name
    {
      get
      {
        return _dataModel.Name;
      }
      set
      {
        SetDmProperty(val => { _dataModel.Name = val; }, Name, value);
      }
    }

    #endregion
  }
}
