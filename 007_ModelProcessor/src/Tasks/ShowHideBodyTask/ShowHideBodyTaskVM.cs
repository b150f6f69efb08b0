/*
 * View model that exposes the show/hide flag to the settings view; reads come straight from the
 * data model, and writes go through SetDmProperty with the old and new values.
 */
using GTViewModelPalette;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ShowHideBodyTask;

[SettingsView(typeof(ShowHideBodyTaskView))]
public sealed class ShowHideBodyTaskVM : AbsTaskWithBodyFilterVM
{
    private ShowHideBodyTaskDM _dm;

    public ShowHideBodyTaskVM(ShowHideBodyTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    /// <inheritdoc cref="ShowHideBodyTaskDM.CheckShowOption" />
    public bool CheckShowOption
    {
        get => _dm.CheckShowOption;
        set => SetDmProperty(val => _dm.CheckShowOption = val, CheckShowOption, value, nameof(CheckShowOption));
    }
}
