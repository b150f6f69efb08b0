/*
 * Binds a ReplaceModelTaskDM to its view. Models and RetrieveModelsWithSameName read the data
 * model directly and are written through SetDmProperty. Models returns the model's own collection,
 * so adding or removing rows changes the data model without calling the setter.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.ReplaceModelTask;

/// <summary>
/// View model for <see cref="ReplaceModelTaskDM"/>.
/// </summary>
[SettingsView(typeof(ReplaceModelTaskView))]
public sealed class ReplaceModelTaskVM : AbsTaskVM
{
    private readonly ReplaceModelTaskDM _dmInstance;

    public ReplaceModelTaskVM(ReplaceModelTaskDM dm) : base(dm)
    {
        _dmInstance = dm;
    }

    public ObservableCollection<RegexValueTuple> Models
    {
        get => _dmInstance.Models;
        set => SetDmProperty(val => _dmInstance.Models = val, Models, value);
    }

    public bool RetrieveModelsWithSameName
    {
        get => _dmInstance.RetrieveModelsWithSameName;
        set => SetDmProperty(val => _dmInstance.RetrieveModelsWithSameName = val, RetrieveModelsWithSameName, value);
    }
}
