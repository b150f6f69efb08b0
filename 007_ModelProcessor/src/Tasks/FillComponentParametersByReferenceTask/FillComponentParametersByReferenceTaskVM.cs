using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.FillComponentParametersByReferenceTask
{
  /// <summary>
  /// Task View Model for Fill component parameter by reference name
  /// </summary>
  [SettingsView(typeof(FillComponentParametersByReferenceTaskView))]
  sealed public class FillComponentParametersByReferenceTaskVM : AbsTaskVM
  {
    private FillComponentParametersByReferenceTaskDM dataModel;

    public FillComponentParametersByReferenceTaskVM(FillComponentParametersByReferenceTaskDM dm) : base(dm)
    {
      dataModel = dm;
    }

    /// <summary>
    /// The parameter to save the rule in
    /// </summary>
    public string ParameterName
    { 
      get { return dataModel.ParameterName; } 
      // The new name and the current one are passed to SetDmProperty rather than written straight
      // to the data model.
      set { SetDmProperty(val => dataModel.ParameterName = val, ParameterName, value); }
    }

    /// <summary>
    /// The rule to use to fill the parameter
    /// </summary>
    public string Rule
    { 
      get { return dataModel.Rule; } 
      // The rule text is passed to SetDmProperty like the parameter name.
      set { SetDmProperty(val => dataModel.Rule = val, Rule, value); }
    }
  }
}
