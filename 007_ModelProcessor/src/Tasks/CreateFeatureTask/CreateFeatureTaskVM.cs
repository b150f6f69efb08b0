using Google.Protobuf.Reflection;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessorControls.DataClasses;
using Microsoft.Win32;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using MTE;
using MTE.FeatureTemplate;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.CreateFeatureTask;

// Note: Is not stored in MTE Library, as this is not an MTE Module but an internal concept
public sealed class MTEItemVM : ModelBase
{
    /// <summary>
    /// Null when the item stands for "no template selected".
    /// </summary>
    private readonly MTE.MTEData.AbsMTEDataVM _template;

    public MTEItemVM(MTE.MTEData.AbsMTEDataVM? template)
    {
        _template = template;
        Product = "";
        Version = "";
        Module = "";
    }

	public MTE.MTEData.AbsMTEDataVM? Template => _template;
	public required TranslatedString Title
	{
		get;
		init;
	}

	public required TranslatedString Description
	{
		get;
		init;
	}

	public required MTELocation Location
	{
		get;
		init;
	}

	public string Product
	{
		get;
		init;
	}

	public string Version
	{
		get;
		init;
	}

	public string Module
	{
		get;
		init;
	}

	public bool ShowProductInfo
	{
		get;
		init;
	}
}

/// <summary>
/// A viewmodel class meant to hold all relevant data and logic of a task.
/// </summary>
[SettingsView(typeof(CreateFeatureTaskView))]
public sealed class CreateFeatureTaskVM : AbsTaskVM
{
	private readonly CreateFeatureTaskDM _dataModel;
	private MTEItemVM? _selectedTemplate;
	private FeatureTemplateVM? _template;
	private ObservableCollection<MTEItemVM> _availableTemplates;

	/// <summary>
	/// Constructor of the viewmodel holding all data and logic for a CreateFeature task.
	/// </summary>
	/// <param name="dm"> The task that holds all data of this task.</param>
	public CreateFeatureTaskVM(CreateFeatureTaskDM dm) : base(dm)
	{
		_dataModel = dm;
		// The data model's template is wrapped without cloning, so edits through this viewmodel
		// change the stored template.
		_template = dm.Template is not null ? new(dm.Template) : null;
		if(_template is null)
		{
			// With no template, a placeholder item with no template is both the selection and the
			// only entry, so the selector never shows empty.
			_selectedTemplate = new(null)
			{
				Description = new TranslatedString("Please select a feature template to create a feature.").AddLang("de", "Bitte eine KE-Vorlage wählen, um ein KE zu erzeugen."),
				Title = new TranslatedString("No feature template selected").AddLang("de", "Keine KE-Vorlage ausgewählt"),
				Location = MTELocation.None,
			};
			_availableTemplates = [_selectedTemplate];
		}
		else
		{
			// Template is InMpx
			_selectedTemplate = new(_template)
			{
				Description = _template.Description,
				Title = _template.Title,
				Location = MTELocation.InMpx,
			};
			_availableTemplates = [_selectedTemplate];
		}
	}

	public override CreateFeatureTaskDM DataModel => _dataModel;

	public MTEItemVM? SelectedTemplate
	{
		get => _selectedTemplate;
		set
		{
			// Null assignments are ignored, so the selection cannot be cleared through this
			// setter.
			if (value is null) return;
			if (Equals(value, _selectedTemplate)) return;

			// The undo entry is created before the state changes, while the old selection is still
			// readable.
			CreateNewUndoRedoEntry(SelectedTemplate, value, nameof(SelectedTemplate));

			// Placeholder items carry no FeatureTemplateVM, so picking one leaves the current
			// Template and data model unchanged.
			if(value.Template is FeatureTemplateVM ftt)
			{
				// Original template must not be modified through UI
				// Apart from the resolving of inheritance (which should be done on calculating the model, as this is automatically resolved when importing the model), there is no point in allowing editing of MTE templates in MP (that is the job of the MTE-Developer)
				// Clone necessary to not change original value, as multiple modifications can be made (e.g. clone, change value, press 1s timeout event, clone, change value, press apply, clone)
				// Fidelity of template should be maintained, meaning that all sub values should be cloned as well.
				FeatureTemplateVM tplVm = new(ftt.DataModel.Clone()!);
				Template = tplVm;
			}

			_selectedTemplate = value;
			OnPropertyChanged(nameof(SelectedTemplate));
		}
	}

	public FeatureTemplateVM? Template
	{
		get => _template;
		set
		{
			// Uses FeatureTemplateVM equality, so assigning an equal template does not rewrite the
			// data model.
			if (Equals(value, _template)) return;

			if (ReferenceEquals(value, null))
			{
				DataModel.Template = null;
				_template = null;
			}
			else
			{
				// The data model holds the same template object as the viewmodel, so later edits
				// through Template reach the saved task.
				DataModel.Template = value.DataModel;
				_template = value;
			}
			OnPropertyChanged(nameof(Template));
		}
	}

	public ObservableCollection<MTEItemVM> AvailableTemplates
	{
		get => _availableTemplates;
		set => SetProperty(ref _availableTemplates, value);
	}

	public void UpdateDataStore(MTE.MTEStore store)
	{
		var items = new ObservableCollection<MTEItemVM>();
		// The current selection is kept at the top so it stays selectable after the list is
		// replaced.
		if (SelectedTemplate is not null)
		{
			items.Add(SelectedTemplate);
		}
		// Store entries are wrapped as on-disk items; the store's templates are not cloned here,
		// as cloning happens on selection.
		foreach (var item in store.FeatureTemplates)
		{
			items.Add(new(item)
			{
				Description = item.Description,
				Title = item.Title,
				Location = MTELocation.OnDisk,
			});
		}
		// Must trigger Data receive pipeline (filter out equal values, etc)
		AvailableTemplates = items;
	}
}
