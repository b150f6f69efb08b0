/*
 * Abstract base view model for filters that compare a parameter value. Operator and Epsilon read
 * from the data model passed to the constructor. Writes pass the setter, the current value and the
 * new value to SetDmProperty.
 */
using ModelProcessor.CommonSource;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters;

public abstract class AbsParameterValueFilterVM : AbsFilterWithKeyValuePairVM
{
    private AbsParameterValueFilterDM _dataModel;

    protected AbsParameterValueFilterVM(AbsParameterValueFilterDM dataModel) : base(dataModel)
    {
        _dataModel = dataModel;
    }

    /// <summary>
    /// Narrows DataModel to the parameter-value type, so Operator and Epsilon reach those members
    /// without a cast.
    /// </summary>
    public override AbsParameterValueFilterDM DataModel => _dataModel;

    public Operator Operator
    {
        get => DataModel.Operator;
        set => SetDmProperty(val => DataModel.Operator = val, DataModel.Operator, value);
    }

    public string Epsilon
    {
        get => DataModel.Epsilon;
        set => SetDmProperty(val => DataModel.Epsilon = val, DataModel.Epsilon, value);
    }
}
