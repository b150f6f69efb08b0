/*
 * Presents the model-relations settings to the settings view. It derives from AbsTaskVM, matching
 * its model's AbsTaskDM base. Each property reads EditModelRelationsTaskDM directly, while writes
 * go through SetDmProperty with a setter lambda, the old value and the new one.
 */
using ModelProcessor.Filters.SolidRelationExistsFilter;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using System;
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EditModelRelationsTask
{
	[SettingsView(typeof(EditModelRelationsTaskView))]
	public sealed class EditModelRelationsTaskVM : AbsTaskVM    {

		/// <summary>
		/// Concretely typed copy of the model reference passed to the base constructor.
		/// </summary>
		private EditModelRelationsTaskDM _dataModel;

		public EditModelRelationsTaskVM(EditModelRelationsTaskDM dm) : base(dm)
		{
			_dataModel = dm;
		}

		#region Properties

		public SolidRelationExistsFilterSearchIn EditIn
		{
			get => _dataModel.EditIn;
			set => this.SetDmProperty<SolidRelationExistsFilterSearchIn>(val => _dataModel.EditIn = val
				, this.EditIn, value);
		}

		public bool DisableFailureCheck
		{
			get => _dataModel.DisableFailureCheck;
			set => this.SetDmProperty<bool>(val => _dataModel.DisableFailureCheck = val
				, this.DisableFailureCheck, value);
		}

		/// <summary>
		/// Returns the model's own collection, so row edits made through it reach the model without
		/// calling this setter, which runs only when the collection itself is replaced.
		/// </summary>
		public ObservableCollection<RegexValueTuple> FindReplaceValues
		{
			get => _dataModel.FindReplaceValues;
			set => this.SetDmProperty<ObservableCollection<RegexValueTuple>>(val => _dataModel.FindReplaceValues = val
				, this.FindReplaceValues, value);
		}
		public String AddRelations
		{
			get => _dataModel.AddRelations;
			set => this.SetDmProperty<String>(val => _dataModel.AddRelations = val
				, this.AddRelations, value);
		}
		public AddRelationLocation AddRelationsLocation
		{
			get => _dataModel.AddRelationsLocation;
			set => this.SetDmProperty<AddRelationLocation>(val => _dataModel.AddRelationsLocation = val
				, this.AddRelationsLocation, value);
		}
		public RegexValue AddLineMatch
		{
			get => _dataModel.AddLineMatch;
			set => this.SetDmProperty<RegexValue>(val => _dataModel.AddLineMatch = val
				, this.AddLineMatch, value);
		}

		#endregion
	}
}
