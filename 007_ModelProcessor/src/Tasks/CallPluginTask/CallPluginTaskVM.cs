/*
 * Lets the user pick the plugin-call template a task runs and keeps the data model in step with
 * that choice. The constructor wraps the stored template, builds the selected list item from it or
 * from a translated placeholder, and seeds the choices with that single item. Setting
 * SelectedTemplate records an undo entry and, for items that carry a template view model, installs
 * a clone as Template, whose setter puts that clone's data model onto the task's data model.
 * UpdateDataStore rebuilds the choices from a template store and keeps the current selection
 * first.
 */
using ModelProcessor.Tasks.Attributes;
using MTE.PluginCallTemplate;
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.CreateFeatureTask;
using ModelProcessorControls.DataClasses;
using MTE;
using MTE.MTEData;

namespace ModelProcessor.Tasks.CallPluginTask
{
    [SettingsView(typeof(CallPluginTaskView))]
    public sealed class CallPluginTaskVM : AbsTaskVM
    {
        private readonly CallPluginTaskDM _dataModel;

        public CallPluginTaskVM(CallPluginTaskDM dm)
            : base(dm)
        {
            _dataModel = dm;

            // An existing template is wrapped in a view model; with none, Template stays null.
            _template = dm.Template != null
                ? new PluginCallTemplateVM(dm.Template)
                : null;

            // With no template, the placeholder item has a null template and location None, so
            // selecting it later leaves Template unchanged.
            _selectedTemplate = _template == null
                ? new MTEItemVM(null)
                {
                    Description = new TranslatedString("Please select a plugin function to call.")
                        .AddLang("de", "Bitte eine Plugin-Funktion zum Ausführen wählen."),
                    Title = new TranslatedString("No plugin function selected")
                        .AddLang("de", "Keine Plugin-Funktion ausgewählt"),
                    Location = MTELocation.None
                }
                : new MTEItemVM(_template)
                {
                    Description = _template.Description,
                    Title = _template.Title,
                    Location = MTELocation.InMpx
                };

            AvailableTemplates = [_selectedTemplate];
        }

        public override CallPluginTaskDM DataModel => _dataModel;

        private MTEItemVM _selectedTemplate;
        public MTEItemVM SelectedTemplate
        {
            get => _selectedTemplate;
            set
            {
                if (value == null)
                {
                    return;
                }

                if (Equals(value, _selectedTemplate))
                {
                    return;
                }

                CreateNewUndoRedoEntry<MTEItemVM>(SelectedTemplate, value, nameof(SelectedTemplate));

                // The chosen item's template data model is cloned before it is assigned, so edits
                // made through this task's Template work on the clone rather than on the item in
                // the list; items whose Template is not a PluginCallTemplateVM skip this step.
                if (value.Template is PluginCallTemplateVM tm)
                {
                    var tx = new PluginCallTemplateVM(tm.DataModel.Clone());
                    Template = tx;
                }

                _selectedTemplate = value;

                OnPropertyChanged(nameof(SelectedTemplate));
            }
        }

        private PluginCallTemplateVM? _template;
        public PluginCallTemplateVM? Template
        {
            get => _template;
            set
            {
                // The static Equals treats two nulls as equal, so clearing an already empty
                // template raises no change notification.
                if (Equals(value, _template))
                {
                    return;
                }

                if (value == null)
                {
                    DataModel.Template = null;
                    _template = null;
                }
                else
                {
                    // The task's data model takes the view model's own data model object, so later
                    // edits through Template appear in DataModel.Template.
                    DataModel.Template = value.DataModel;
                    _template = value;
                }

                OnPropertyChanged(nameof(Template));
            }
        }

        private ObservableCollection<MTEItemVM> _availableTemplates;
        public ObservableCollection<MTEItemVM> AvailableTemplates
        {
            get => _availableTemplates;
            set => SetProperty(ref _availableTemplates, value);
        }

        public void UpdateDataStore(MTEStore store)
        {
            var temps = new ObservableCollection<MTEItemVM>();

            // Keeping the current selection as the first entry leaves it among the choices once
            // the list is replaced.
            if (SelectedTemplate != null)
            {
                temps.Add(SelectedTemplate);
            }

            foreach (var item in store.PluginCallTemplates)
            {
                // Store entries are marked OnDisk and show product, module and version, unlike the
                // InMpx entry built from the task's own template.
                temps.Add(new MTEItemVM(item)
                {
                    Description = item.Description,
                    Title = item.Title,
                    Location = MTELocation.OnDisk,
                    Product = item.ProgramName,
                    Module = item.ModuleName,
                    Version = item.ProgramVersion,
                    ShowProductInfo = true
                });
            }

            // The whole collection is swapped through SetProperty rather than edited in place.
            AvailableTemplates = temps;
        }
    }
}
