/*
 * View model that exposes the feature-parameter task's flags and parameter list to its settings
 * view. The three flags are read straight from the data model and written through SetDmProperty.
 * The parameter list is wrapped as ParameterVM items, with add and delete commands and a selection
 * that gates deletion.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.AddFeatureParameterTask;

[SettingsView(typeof(AddFeatureParameterTaskView))]
public sealed class AddFeatureParameterTaskVM : AbsTaskWithFeatureFilterVM
{
    private readonly AddFeatureParameterTaskDM _dataModel;
    private ParameterVM? _selectedParameter;

    public AddFeatureParameterTaskVM(AddFeatureParameterTaskDM dm) : base(dm)
    {
        _dataModel = dm;
        // Built from the data model's list, with one lambda that wraps each ParameterDM in a
        // ParameterVM and one that unwraps a ParameterVM back to its DataModel.
        Parameters = new ViewModelObservableCollection<ParameterVM, ParameterDM>(dm.Parameters, pdm => new(pdm), pvm => pvm.DataModel);
        // The command argument is ignored; each run appends a view model around a fresh
        // ParameterDM.
        AddParameterCommand = new(_ => Parameters.Add(new(new())));
        // Can run only while a parameter is selected, which is what makes the null-forgiving
        // SelectedParameter! hold.
        DeleteParameterCommand = new(_ => Parameters.Remove(SelectedParameter!), _ => SelectedParameter is not null);
    }

    public override AddFeatureParameterTaskDM DataModel => _dataModel;

    public ObservableCollection<ParameterVM> Parameters { get; }

    public ParameterVM? SelectedParameter
    {
        get => _selectedParameter;
        set
        {
            // The selection lives only on the view model, not in the data model.
            SetPropertyWithoutUndoEntry(ref _selectedParameter, value);
            // RelayCommand does not re-query CanExecute on its own, so without this call the
            // delete command would keep its old enabled state.
            DeleteParameterCommand.NotifyCanExecuteChanged();
        }
    }

    public RelayCommand<ParameterVM> AddParameterCommand { get; }

    public RelayCommand<ParameterVM> DeleteParameterCommand { get; }

    public bool ReplaceDescription
    {
        get => _dataModel.ReplaceDescription;
        set => SetDmProperty(val => _dataModel.ReplaceDescription = val, ReplaceDescription, value);
    }

    public bool ReplaceDesignated
    {
        get => _dataModel.ReplaceDesignated;
        set => SetDmProperty(val => _dataModel.ReplaceDesignated = val, ReplaceDesignated, value);
    }

    public bool AddToFamilyTable
    {
        get => _dataModel.AddToFamilyTable;
        set => SetDmProperty(val => _dataModel.AddToFamilyTable = val, AddToFamilyTable, value);
    }
}
