/*
 * Edits the parameter list of the material parameter task and can fill it from a report of a
 * model's existing material parameters. The task's parameter data models are wrapped in a
 * view-model collection, with a converter in each direction between ParameterDM and ParameterVM.
 * Fetching from the model takes two calls in order: GetCreoRequestNode builds a report task, and
 * SetCreoRequestNodeAnswer reads that report's CSV output and appends one parameter per row. The
 * add and delete commands check again whether they can run after every change to the collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using CommunityToolkit.Mvvm.Input;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.ReportParameterTask;
using ModelProcessor.ViewModels;
using ModelProcessorControls.DataClasses;
using NLog;
using nietras.SeparatedValues;
using ReportUtil.Requests;

namespace ModelProcessor.Tasks.AddMaterialParameterTask;

[SettingsView(typeof(AddMaterialParameterTaskView))]
public sealed class AddMaterialParameterTaskVM : AbsTaskVM, ICreoRequestable
{
    private readonly AddMaterialParameterTaskDM _dataModel;
    private ParameterVM? _selectedParameter;
    private ObservableCollection<ParameterVM> _parameters;

    public AddMaterialParameterTaskVM(AddMaterialParameterTaskDM dm) : base(dm)
    {
        // Builds a ParameterVM for each of the data model's ParameterDM entries, and DataModel
        // gives back the ParameterDM behind a ParameterVM added here.
        _parameters =
            new ViewModelObservableCollection<ParameterVM, ParameterDM>(dm.Parameters, pdm => new ParameterVM(pdm),
                                                                        pvm => pvm.DataModel);
        _dataModel = dm ?? throw new ArgumentNullException(nameof(dm),
                                                           "Parameter cannot be null.");

        AddMaterialParameterCommand = new RelayCommand<ParameterVM?>(AddMaterialParameter, CanAddMaterialParameter);
        DeleteParameterCommand = new RelayCommand<ParameterVM?>(DeleteParameter, CanDeleteParameter);

        // Delete can run only while the list is non-empty, so both commands are notified on every
        // change; removing the last item, for example, disables delete.
        _parameters.CollectionChanged += (_, _) =>
        {
            DeleteParameterCommand.NotifyCanExecuteChanged();
            AddMaterialParameterCommand.NotifyCanExecuteChanged();
        };
    }

    public AbsTaskNodeDM GetCreoRequestNode(RequestKind request)
    {
        // Returns a report task with one name entry of "*" and the restricted, type, unit,
        // designated and description columns turned on.
        if (request == RequestKind.AllMaterialParameters)
        {
            ParameterNameDM parameterName = new();
            parameterName.Name.SetString("*");
            return new ReportParameterTaskDM
            {
                Parameters =
                {
                    parameterName
                },
                ReportRestricted = true,
                ReportType = true,
                ReportUnit = true,
                ReportDesignated = true,
                ReportDescription = true,
                ReportName = "internalMPNGReport"
            };
        }

        // AllMaterialParameters is the only request kind handled here.
        throw new ArgumentException($"Invalid Request: {request}", nameof(request));
    }

    /// <summary>
    /// Silences a profiler warning about allocations of the CSV reader's Row type.
    /// </summary>
    [SuppressMessage("ReSharper.DPA", "DPA0002: Excessive memory allocations in SOH", MessageId = "type: nietras.SeparatedValues.SepReader+Row")]
    public void SetCreoRequestNodeAnswer(RequestKind request, FileInfo answerFile, Logger logger)
    {
        if (request == RequestKind.AllMaterialParameters)
        {
            try
            {
                using SepReader reader = Sep.Reader(opts => opts with
                {
                    Unescape = true,
                    DisableQuotesParsing = false
                }).FromFile(answerFile.FullName);

                // Columns are looked up by header name; a missing column or unreadable file
                // throws, the catch below logs it, and rows added before the failure stay in the
                // list.
                foreach (SepReader.Row row in reader)
                {
                    // Rows whose parameter name starts with "PTC_" are skipped; the check is
                    // case-sensitive.
                    if (!row["Parameter"].ToString().StartsWith("PTC_"))
                    {
                        // Only the exact type text "Double" gives DoubleType, and any other type
                        // such as "Integer" becomes StringType; IsDesignated is true only for the
                        // exact text "TRUE", so "true" gives false.
                        ParameterDM dm = new()
                        {
                            Name = { Value = row["Parameter"].ToString() },
                            Value = row["Value"].ToString(),
                            Type = row["Type"].ToString() == "Double"
                                ? ParameterType.DoubleType
                                : ParameterType.StringType,
                            IsDesignated = row["Is designated"].ToString() == "TRUE",
                            Description = row["Description"].ToString()
                        };
                        ParameterVM vm = new(dm);
                        // Appends through the same path as the add command; existing entries are
                        // neither replaced nor checked, so a name already in the list gets a
                        // second entry.
                        AddMaterialParameter(vm);
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the failure without rethrowing, so the caller carries on with whatever was
                // imported.
                logger.Error(e, "Could not read parameters from Creo!");
            }

            return;
        }

        // Any other request kind is rejected, the same as in GetCreoRequestNode.
        throw new ArgumentException($"Invalid Request: {request}", nameof(request));
    }

    /// <summary>
    /// With no argument, removes the selected parameter, or the last one when nothing is selected;
    /// with three items and no selection the third is removed. The count check keeps RemoveAt from
    /// getting index -1 on an empty list.
    /// </summary>
    private void DeleteParameter(ParameterVM? obj)
    {
        if (!CanDeleteParameter(obj))
            return;
        if (obj is null)
        {
            if (SelectedParameter is not null)
            {
                Parameters.Remove(SelectedParameter);
            }
            else
            {
                Parameters.RemoveAt(Parameters.Count - 1);
            }
        }
        else
        {
            Parameters.Remove(obj);
        }
    }

    private bool CanDeleteParameter(ParameterVM? obj)
    {
        return Parameters.Count > 0;
    }

    /// <summary>
    /// Always true, so adding is always enabled.
    /// </summary>
    private bool CanAddMaterialParameter(ParameterVM? obj)
    {
        return true;
    }

    private void AddMaterialParameter(ParameterVM? obj)
    {
        if (!CanAddMaterialParameter(obj))
            return;
        // A null argument, as from the command with no parameter, adds a blank parameter.
        if (obj is not null)
        {
            Parameters.Add(obj);
            return;
        }

        Parameters.Add(new ParameterVM(new ParameterDM()));
    }

    public ObservableCollection<ParameterVM> Parameters
    {
        get { return _parameters; }
        set { SetProperty(ref _parameters, value); }
    }

    public bool IsItemSelected => SelectedParameter is not null;

    public ParameterVM? SelectedParameter
    {
        get { return _selectedParameter; }

        set
        {
            // IsItemSelected is derived from the selection, so its change is raised by hand.
            SetProperty(ref _selectedParameter, value);
            OnPropertyChanged(nameof(IsItemSelected));
        }
    }

    public RelayCommand<ParameterVM?> AddMaterialParameterCommand { get; }

    public RelayCommand<ParameterVM?> DeleteParameterCommand { get; }

    public bool ReplaceDescription
    {
        get => _dataModel.ReplaceDescription;
        // Writes through to the data model, which stays the only store of this flag.
        set => SetDmProperty(val => _dataModel.ReplaceDescription = val, _dataModel.ReplaceDescription, value);
    }

    public bool ReplaceDesignated
    {
        get => _dataModel.ReplaceDesignated;
        set => SetDmProperty(val => _dataModel.ReplaceDesignated = val, _dataModel.ReplaceDesignated, value);
    }
}
