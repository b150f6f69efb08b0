/*
 * Mirrors the edit-feature-relations settings for the settings view. Each property reads the
 * EditFeatureRelationsTaskDM directly and writes through SetDmProperty, passing a setter lambda,
 * the old value and the new one.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using System;
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EditFeatureRelationsTask
{
	[SettingsView(typeof(EditFeatureRelationsTaskView))]
	public sealed class EditFeatureRelationsTaskVM : AbsTaskWithFeatureFilterVM    {

		/// <summary>
		/// Typed reference to the same model also given to the base constructor.
		/// </summary>
		private EditFeatureRelationsTaskDM _dataModel;

		public EditFeatureRelationsTaskVM(EditFeatureRelationsTaskDM dm) : base(dm)
		{
			_dataModel = dm;
		}

		#region Properties

		public bool DisableFailureCheck
		{
			get => _dataModel.DisableFailureCheck;
			set => this.SetDmProperty<bool>(val => _dataModel.DisableFailureCheck = val
				, this.DisableFailureCheck, value);
		}

		/// <summary>
		/// The getter hands out the model's own collection, so rows added or removed through it
		/// change the model without passing through the setter; the setter runs only when the whole
		/// collection is replaced.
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
		public ModelProcessor.Tasks.EditModelRelationsTask.AddRelationLocation AddRelationsLocation
		{
			get => _dataModel.AddRelationsLocation;
			set => this.SetDmProperty<ModelProcessor.Tasks.EditModelRelationsTask.AddRelationLocation>(val => _dataModel.AddRelationsLocation = val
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
