/*
 * Exposes the relations task's four settings for binding; each getter reads the data model, set in
 * the constructor, and each setter gives SetDmProperty a write-back, the current value and the new
 * one.
 */
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.AddModelRelationsTask;

[SettingsView(typeof(AddModelRelationsTaskView))]
public sealed class AddModelRelationsTaskVM : AbsTaskVM
{
    public AddModelRelationsTaskVM(AddModelRelationsTaskDM dm) : base(dm)
    {
        _dataModel = dm;
    }

    public RelationAppendTo AddAt
    {
        get => _dataModel.AddAt;
        set => SetDmProperty(val => _dataModel.AddAt = val, AddAt, value);
    }

    public bool DisableFailureCheck
    {
        get => _dataModel.DisableFailureCheck;
        set => SetDmProperty(val => _dataModel.DisableFailureCheck = val, DisableFailureCheck, value);
    }

    public string Relations
    {
        get => _dataModel.Relations;
        set => SetDmProperty(val => _dataModel.Relations = val, Relations, value);
    }

    public string PostRegenRelations
    {
        get => _dataModel.PostRegenRelations;
        set => SetDmProperty(val => _dataModel.PostRegenRelations = val, PostRegenRelations, value);
    }

    private AddModelRelationsTaskDM _dataModel;
}
