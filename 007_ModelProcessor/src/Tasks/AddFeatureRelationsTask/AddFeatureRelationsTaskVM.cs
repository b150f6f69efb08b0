/*
 * View model for the feature-relations task, built on the feature-filter base, that passes AddAt,
 * DisableFailureCheck and Relations through to the data model. Each setter hands SetDmProperty the
 * current and new values.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.AddFeatureRelationsTask;

[SettingsView(typeof(AddFeatureRelationsTaskView))]
public sealed class AddFeatureRelationsTaskVM : AbsTaskWithFeatureFilterVM
{
    private AddFeatureRelationsTaskDM _dataModel;

    public AddFeatureRelationsTaskVM(AddFeatureRelationsTaskDM dm) : base(dm)
    {
        _dataModel = dm;
    }

    #region public properties

    #region AddAt

    /// <summary>
    /// The type is declared in AddModelRelationsTask, so both tasks share one append-position type.
    /// </summary>
    public AddModelRelationsTask.RelationAppendTo AddAt
    {
        get => _dataModel.AddAt;
        set => SetDmProperty(val => _dataModel.AddAt = val, AddAt, value);
    }

    #endregion

    #region DisableFailureCheck

    public bool DisableFailureCheck
    {
        get => _dataModel.DisableFailureCheck;
        set => SetDmProperty(val => _dataModel.DisableFailureCheck = val, DisableFailureCheck, value);
    }

    #endregion

    #region Relations

    public string Relations
    {
        get => _dataModel.Relations;
        set => SetDmProperty(val => _dataModel.Relations = val, Relations, value);
    }

    #endregion

    #endregion
}
