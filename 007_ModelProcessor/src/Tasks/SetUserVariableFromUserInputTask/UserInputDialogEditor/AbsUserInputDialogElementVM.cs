/*
 * Base view model for one dialog tree element, built over its data model. Selection state is
 * stored on the data model, while expansion state is held only in this view model.
 */
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.UndoRedo;
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource.Managers;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor
{
	public abstract class AbsUserInputDialogElementVM : ModelBase
	{
		private readonly AbsUserInputDialogElementDM _dm;
		private bool _isExpanded;
		public virtual bool IsEmptyUi => false;
		public bool IsExpanded { get => _isExpanded; set => SetProperty(ref _isExpanded, value); }
		public virtual AbsUserInputDialogElementDM DataModel => _dm;
		public ObservableCollection<AbsUserInputDialogElementVM> Children { get; }
		public AbsUserInputDialogElementVM? Parent { get; set; }

		[UndoRedo("Item selected/deselected")]
		public bool IsSelected
		{
			get => _dm.IsSelected;
			set => this.SetDmProperty(val => _dm.IsSelected = val, _dm.IsSelected, value);
		}

		protected AbsUserInputDialogElementVM(AbsUserInputDialogElementDM dm)
		{
			_dm = dm;

			// Child view models are made from dm.Children through the manager, and each one is
			// linked to this node on both the view-model and data-model side. The reverse mapping
			// takes the child's DataModel.
			Children = new ViewModelObservableCollection<AbsUserInputDialogElementVM, AbsUserInputDialogElementDM>(dm.Children,
				dataModel => // create view model
				{
					var vm = UserInputDialogManager.GetInstance().DataModelToViewModel(dataModel);
					// Each child's undo/redo entries are raised again from this node, so they pass
					// up the tree level by level.
					vm.UndoRedoEntryCreated += OnUndoRedoEntryCreated;
					vm.Parent = this;
					vm.DataModel.Parent = DataModel;
					return vm;
				},
				viewModel => viewModel.DataModel, // create data model
				synchronized: true // observe and raise events on for changes of the observable collection
			);
		}

		protected internal virtual void OnUndoRedoEntryCreated(object? sender, UndoRedoEntryCreatedEventArgs args)
		{
			// pass-trough
			RaiseUndoRedoEntryCreated(args);
		}

		/// <summary>
		/// Reads the CategorizedAttribute on the data model's runtime type: a category X gives
		/// "UidCategory_X". A type without the attribute gets a fixed message string instead.
		/// </summary>
		public string DarkIconKey => _dm.GetType().GetCustomAttribute<CategorizedAttribute>()?.Category.ImageKeyDark() ?? "Missing Attribute CategorizedAttribute!";

		public string TitleKey => _dm.GetType().GetCustomAttribute<global::GTViewModelPalette.TitleKey>()?.Key ?? "Missing Attribute TitleKey!";
	}
}
