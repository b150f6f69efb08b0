/*
 * Exposes the material task's three settings for binding; each getter reads the data model and
 * each setter gives SetDmProperty a write-back, the current value and the new one, so the data
 * model stays the only store.
 */
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Input;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.AddMaterialTask;

[SettingsView(typeof(AddMaterialTaskView))]
public sealed class AddMaterialTaskVM : AbsTaskVM
{
    private AddMaterialTaskDM _dataModel;

    public AddMaterialTaskVM(AddMaterialTaskDM dm) : base(dm)
    {
        _dataModel = dm;
    }

    public string MaterialFile
    {
        get => _dataModel.MaterialFile;
        set => SetDmProperty(val => _dataModel.MaterialFile = val, MaterialFile, value);
    }

    public bool SetAsCurrent
    {
        get => _dataModel.SetAsCurrent;
        set => SetDmProperty(val => _dataModel.SetAsCurrent = val, SetAsCurrent, value);
    }

    public bool SetForSkeletonModels
    {
        get => _dataModel.SetForSkeletonModels;
        set => SetDmProperty(val => _dataModel.SetForSkeletonModels = val, SetForSkeletonModels, value);
    }
}
