/*
 * View model that exposes DeleteFamilyTable to its settings view; reads come from the data model,
 * and writes go through SetDmProperty with the old and new values.
 */
using GTViewModelPalette;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SplitUpFamilyTableTask;

[SettingsView(typeof(SplitUpFamilyTableTaskView))]
public sealed class SplitUpFamilyTableTaskVM : AbsTaskVM
{
    private SplitUpFamilyTableTaskDM _dm;

    public SplitUpFamilyTableTaskVM(SplitUpFamilyTableTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public bool DeleteFamilyTable
    {
        get => _dm.DeleteFamilyTable;
        set => SetDmProperty(val => _dm.DeleteFamilyTable = val, DeleteFamilyTable, value, nameof(DeleteFamilyTable));
    }
}
