/*
 * View model for the delete-parameter task's settings. It wraps the data model's parameter names
 * as ParameterNameVM items and offers commands to add a blank name and delete the selected one. It
 * also passes three options through to the data model, whose setters hand the current and new
 * value to SetDmProperty.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.EditParameterTask;
using ModelProcessor.Tasks.ReportParameterTask;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteParameterTask
{
  [SettingsView(typeof(DeleteParameterTaskView))]
  public sealed class DeleteParameterTaskVM : AbsTaskVM
  {
    private readonly DeleteParameterTaskDM _dataModel;
    private ParameterNameVM? _selectedParameter;

    public DeleteParameterTaskVM(DeleteParameterTaskDM dm) : base(dm)
    {
      _dataModel = dm;
      // The wrap and unwrap lambdas map between ParameterNameDM entries of dm.Parameters and their
      // view models.
      Parameters = new ViewModelObservableCollection<ParameterNameVM, ParameterNameDM>(
        dm.Parameters, pdm => new ParameterNameVM(pdm), pvm => pvm.DataModel);
      // Appends a view model around a new, empty ParameterNameDM.
      AddParameterCommand = new(() => Parameters.Add(new ParameterNameVM(new ParameterNameDM())));
      // Enabled only while SelectedParameter is non-null, which covers the null-forgiving argument
      // passed to Remove.
      DeleteParameterCommand = new(() => Parameters.Remove(SelectedParameter!), () => SelectedParameter is not null);
    }

    public override DeleteParameterTaskDM DataModel => _dataModel;

    /// <summary>
    /// The names of the parameters to delete.
    /// </summary>
    public ObservableCollection<ParameterNameVM> Parameters { get; }

    public ParameterNameVM? SelectedParameter
    {
      get => _selectedParameter;
      set
      {
        // The selection is view state held in this class, not a field of the data model.
        SetPropertyWithoutUndoEntry(ref _selectedParameter, value);
        // Required because RelayCommand re-evaluates its CanExecute only when told to.
        DeleteParameterCommand.NotifyCanExecuteChanged();
      }
    }

    public RelayCommand AddParameterCommand { get; }

    public RelayCommand DeleteParameterCommand { get; }

    public SearchIn SearchIn
    {
      get => _dataModel.SearchIn;
      set => SetDmProperty(val => _dataModel.SearchIn = val, SearchIn, value);
    }

    public bool DeleteFromGeneric
    {
      get => _dataModel.DeleteFromGeneric;
      set => SetDmProperty(val => _dataModel.DeleteFromGeneric = val, DeleteFromGeneric, value);
    }

    public bool DeleteOnlyInFamilyTable
    {
      get => _dataModel.DeleteOnlyInFamilyTable;
      set => SetDmProperty(val => _dataModel.DeleteOnlyInFamilyTable = val, DeleteOnlyInFamilyTable, value);
    }
  }
}
