using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;


namespace ModelProcessor.Tasks.AddAssociativeParameterToFlexibleDimensionTask
{
  /// <summary>
  /// The viewmodel for the <see cref="AddAssociativeParameterToFlexibleDimensionTaskDM"/>.
  /// </summary>
  [SettingsView(typeof(AddAssociativeParameterToFlexibleDimensionTaskView))]
  public sealed class AddAssociativeParameterToFlexibleDimensionTaskVM
    : AbsTaskVM
  {
    /// <summary>
    /// The data model.
    /// </summary>
    private AddAssociativeParameterToFlexibleDimensionTaskDM _dataModel;

    public AddAssociativeParameterToFlexibleDimensionTaskVM(AddAssociativeParameterToFlexibleDimensionTaskDM dm)
      : base(dm)
    {
      _dataModel = dm;
    }

    /*
     ********************************************************************************************
     * PROPERTIES
     ********************************************************************************************
     */

    #region Forwarded getters/setters

    /// <summary>
    /// The model name(s) to add the associative parameter for.
    /// Regex expressions are allowed.
    /// </summary>
    public RegexValue ModelName
    {
      get
      {
        // Reads and writes go straight to the data model, so whatever the view shows is what gets
        // saved.
        return _dataModel.ModelName;
      }

      set
      {
        // Routing through SetDmProperty with the old value keeps change handling in the shared
        // base, the same for all four properties.
        SetDmProperty(val => { _dataModel.ModelName = val; }, ModelName, value);
      }
    }

    /// <summary>
    /// The dimension name to add the associative parameter to.
    /// Regex expressions are allowed.
    /// </summary>
    public RegexValue DimensionName
    {
      get
      {
        return _dataModel.DimensionName;
      }

      set
      {
        SetDmProperty(val => { _dataModel.DimensionName = val; }, DimensionName, value);
      }
    }

    /// <summary>
    /// The parameter name.
    /// </summary>
    public string ParameterName
    {
      get
      {
        return _dataModel.ParameterName;
      }

      set
      {
        SetDmProperty(val => { _dataModel.ParameterName = val; }, ParameterName, value);
      }
    }


    /// <summary>
    /// Whether to designate the parameter.
    /// </summary>
    public bool Designate
    {
      get
      {
        return _dataModel.Designate;
      }

      set
      {
        SetDmProperty(val => { _dataModel.Designate = val; }, Designate, value);
      }
    }

    #endregion Forwarded getters/setters
  }
}
