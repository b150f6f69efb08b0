/*
 * Exposes the material task's entry list and material path for binding. Getters read the wrapped
 * data model directly, and setters pass a setter lambda, the current value and the new value to
 * the base SetDmProperty. Materials returns the model's own collection, so adding or removing
 * items through it changes the model.
 */
using System.Collections.ObjectModel;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ReplaceMaterialTask;

[SettingsView(typeof(ReplaceMaterialTaskView))]
public sealed class ReplaceMaterialTaskVM : AbsTaskVM
{
    private ReplaceMaterialTaskDM? _dmInstance;

    public ReplaceMaterialTaskVM(ReplaceMaterialTaskDM dm) : base(dm)
    {
        _dmInstance = dm;
    }

    public ObservableCollection<RegexValueTuple> Materials
    {
        get => _dmInstance!.Materials;
        set => SetDmProperty(val => _dmInstance!.Materials = val, Materials, value);
    }

    public string MaterialPath
    {
        get => _dmInstance!.MaterialPath;
        set => SetDmProperty(val => _dmInstance!.MaterialPath = val, MaterialPath, value);
    }
}
