/*
 * Edits the list of parameters that the add-parameter task will create, and can fill that list
 * from a Creo parameter report. The view model wraps the task's data model. The Parameters
 * collection is built over the model's ParameterDM list using ParameterVM wrappers, while the
 * three flag properties read and write the model directly. A caller first asks GetCreoRequestNode
 * for a report task node, has it run, then passes the resulting file to SetCreoRequestNodeAnswer,
 * which appends the parameters not yet listed. The add and delete commands act on the same
 * collection and recheck their availability whenever it changes.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.ReportParameterTask;
using ModelProcessor.ViewModels;
using ModelProcessorControls.DataClasses;
using NLog;
using nietras.SeparatedValues;
using ReportUtil.Requests;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace ModelProcessor.Tasks.AddParameterTask
{

    [SettingsView(typeof(AddParameterTaskView))]
    public sealed class AddParameterTaskVM : AbsTaskVM, ICreoRequestable
    {
        /// <summary>
        /// Backs the three flag properties; the parameter list goes through _parameters instead.
        /// </summary>
        private readonly AddParameterTaskDM _dataModel;

        /// <summary>
        /// Null when no row is selected, which changes what DeleteParameter removes when called
        /// without an argument.
        /// </summary>
        private ParameterVM _selectedParameter;

        public AddParameterTaskVM(AddParameterTaskDM dm) : base(dm)
        {
            // Built over the model's Parameters list with two mappings: each ParameterDM gets a
            // new ParameterVM, and a ParameterVM maps back through its DataModel property.
            _parameters = new ViewModelObservableCollection<ParameterVM, ParameterDM>(dm.Parameters, pdm => new(pdm), pvm => pvm.DataModel);
            _dataModel = dm ?? throw new ArgumentNullException(nameof(dm), "Parameter cannot be null.");
            // Both commands take an optional ParameterVM; a null argument means a new blank
            // parameter for add, and the selected or last parameter for delete.
            AddParameterCommand = new(AddParameter, CanAddParameter);
            DeleteParameterCommand = new(DeleteParameter, CanDeleteParameter);
            
            // Notify commands to recheck their conditions
            Parameters.CollectionChanged += (sender, args) =>
            {
                // Delete is only enabled while the list is non-empty, so every add or removal must
                // refresh it; add is refreshed too, though CanAddParameter always returns true.
                DeleteParameterCommand.NotifyCanExecuteChanged();
                AddParameterCommand.NotifyCanExecuteChanged();
            };
        }

        /// <summary>
        /// Only AllParameters is supported. It asks for a report of all parameters through the "*"
        /// name and includes the restricted, type, unit, designated and description columns. Any
        /// other request kind throws ArgumentException.
        /// </summary>
        public AbsTaskNodeDM GetCreoRequestNode(RequestKind request)
        {
            if (request == RequestKind.AllParameters)
            {
                ReportParameterTaskDM rptDM = new();
                ParameterNameDM pndm = new();
                pndm.Name.SetString("*");
                rptDM.Parameters.Add(pndm);
                rptDM.ReportRestricted = true;
                rptDM.ReportType = true;
                rptDM.ReportUnit = true;
                rptDM.ReportDesignated = true;
                rptDM.ReportDescription = true;
                rptDM.ReportName = "internalMPNGReport";
                return rptDM;
            }

            throw new ArgumentException($"Invalid Request: {request}", nameof(request));
        }

        /// <summary>
        /// Reads the report for the AllParameters request as comma-separated rows with a header,
        /// using the columns Parameter, Value, Type, Is designated and Description, and appends one
        /// new parameter per accepted row. Any other request kind throws ArgumentException.
        /// </summary>
        public void SetCreoRequestNodeAnswer(RequestKind request, FileInfo answerFile, Logger logger)
        {
            if (request == RequestKind.AllParameters)
            {
                // Lower-cased names of current parameters whose Name holds a string, with blank
                // names dropped; the set is filled once before reading and does not grow with the
                // rows added below.
                SortedSet<string> exists = new(Parameters.Where(p => p.Name.IsString).Select(p => p.Name.Value.ToLowerInvariant()).Where(n => !string.IsNullOrWhiteSpace(n)));
                // Any exception while opening or reading the file is logged instead of thrown, and
                // parameters added from earlier rows stay in the list.
                try
                {
                    // Quoted fields are parsed and unescaped, so a quoted description containing a
                    // comma stays one field with its quotes removed.
                    using var reader = Sep.New(',').Reader(opts => opts with
                    {
                        Unescape = true,
                        DisableQuotesParsing = false
                    }).FromFile(answerFile.FullName);

                    foreach (SepReader.Row row in reader)
                    {
                        string n = row["Parameter"].ToString();
                        // Example: with Length already listed, rows named LENGTH or ptc_material
                        // are skipped, while Width is added.
                        if (!n.StartsWith("PTC_", StringComparison.OrdinalIgnoreCase) && !exists.Contains(n.ToLowerInvariant()))
                        {
                            ParameterDM pm = new();
                            pm.Name.SetString(row["Parameter"].ToString());
                            pm.Value = row["Value"].ToString();
                            // Only the exact text Double gives a double parameter; any other Type
                            // text becomes a string parameter.
                            if (row["Type"].ToString() == "Double")
                            {
                                pm.Type = ParameterType.DoubleType;
                            }
                            else
                            {
                                pm.Type = ParameterType.StringType;
                            }
                            // Designated only when the column reads exactly TRUE; any other text,
                            // including lower-case true, gives false.
                            pm.IsDesignated = row["Is designated"].ToString() == "TRUE";
                            pm.Description = row["Description"].ToString();
                            ParameterVM pvm = new(pm);
                            // Going through AddParameter puts the row into the observed
                            // collection, so the command states are refreshed.
                            AddParameter(pvm);
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Could not read parameters from Creo!");
                }
                return;
            }

            throw new ArgumentException($"Invalid Request: {request}", nameof(request));
        }

        /// <summary>
        /// Without an argument it removes the selected parameter, or the last one when nothing is
        /// selected; CanDeleteParameter rules out the empty case, so Count - 1 is never negative.
        /// Example: with three parameters and no selection, the one at index 2 is removed.
        /// </summary>
        private void DeleteParameter(ParameterVM? obj)
        {
            if (!CanDeleteParameter(obj)) return;
            if (obj == null)
            {
                if (SelectedParameter != null)
                {
                    Parameters.Remove(SelectedParameter);
                    return;
                }
                Parameters.RemoveAt(Parameters.Count - 1);
                return;
            }
            Parameters.Remove(obj);
        }

        /// <summary>
        /// Ignores its argument, so deleting is possible whenever at least one parameter exists.
        /// </summary>
        private bool CanDeleteParameter(ParameterVM? obj)
        {
            return Parameters.Count > 0;
        }

        private bool CanAddParameter(ParameterVM? obj)
        {
            return true;
        }

        /// <summary>
        /// A given ParameterVM is appended as is; without one, a blank ParameterVM around a new
        /// ParameterDM is appended.
        /// </summary>
        private void AddParameter(ParameterVM? obj)
        {
            if (!CanAddParameter(obj)) return;
            if (obj != null)
            {
                Parameters.Add(obj);
                return;
            }
            Parameters.Add(new(new()));
        }
        private ObservableCollection<ParameterVM> _parameters;

        public ObservableCollection<ParameterVM> Parameters
        {
            get => _parameters;
            set => SetProperty(ref _parameters, value);
        }

        public bool IsItemSelected => SelectedParameter != null;
        public ParameterVM SelectedParameter
        {
            get => _selectedParameter;
            set
            {
                SetProperty(ref _selectedParameter, value);
                // IsItemSelected is computed from this property and has no setter of its own, so
                // its change must be announced here.
                OnPropertyChanged(nameof(IsItemSelected));
            }
        }

        public CommunityToolkit.Mvvm.Input.RelayCommand<ParameterVM> AddParameterCommand { get; }
        public CommunityToolkit.Mvvm.Input.RelayCommand<ParameterVM> DeleteParameterCommand { get; }

        /// <summary>
        /// The three flags have no local field; they are read from the data model and written
        /// through the base class's SetDmProperty, given a setter, the current value and the new
        /// value.
        /// </summary>
        public bool ReplaceDescription
        {
            get => _dataModel.ReplaceDescription;
            set => SetDmProperty((val) => _dataModel.ReplaceDescription = val, _dataModel.ReplaceDescription, value);
        }

        public bool ReplaceDesignated
        {
            get => _dataModel.ReplaceDesignated;
            set => SetDmProperty((val) => _dataModel.ReplaceDesignated = val, _dataModel.ReplaceDesignated, value);
        }

        public bool AddToFamilyTable
        {
            get => _dataModel.AddToFamilyTable;
            set => SetDmProperty((val) => _dataModel.AddToFamilyTable = val, _dataModel.AddToFamilyTable, value);
        }

    }

    /// <summary>
    /// Wraps one ParameterDM for editing. pm is the same object passed to the base constructor and
    /// is returned by DataModel, which the task's Parameters collection uses to map a view model
    /// back to its model.
    /// </summary>
    public sealed class ParameterVM : AbsParameterVM
    {
        ParameterDM pm;

        public ParameterVM(ParameterDM dm) : base(dm)
        {
            pm = dm;
        }

        public ParameterType ParamType
        {
            get => pm.Type;
            set => SetDmProperty((val) => pm.Type = val, pm.Type, value);
        }

        public Unit Unit
        {
            get => pm.Unit;
            set => SetDmProperty((val) => pm.Unit = val, pm.Unit, value);
        }

        public string Value
        {
            get => pm.Value;
            set => SetDmProperty((val) => pm.Value = val, pm.Value, value);
        }

        public bool Designated
        {
            get => pm.IsDesignated;
            set => SetDmProperty((val) => pm.IsDesignated = val, pm.IsDesignated, value);
        }

        public string Description
        {
            get => pm.Description;
            set => SetDmProperty((val) => pm.Description = val, pm.Description, value);
        }

        public ParameterDM DataModel => pm;
    }
}
