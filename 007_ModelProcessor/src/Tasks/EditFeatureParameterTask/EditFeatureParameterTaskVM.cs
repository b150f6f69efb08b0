/*
 * Exposes the edit-feature-parameter settings to the settings view as properties that read
 * straight from the EditFeatureParameterTaskDM passed to the constructor. Each setter hands
 * SetDmProperty a lambda that writes the model, the current value read through the getter, and the
 * new value, so every write goes through that helper.
 */
using System;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.EditParameterTask;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EditFeatureParameterTask
{
	[SettingsView(typeof(EditFeatureParameterTaskView))]
	public sealed class EditFeatureParameterTaskVM : AbsTaskWithFeatureFilterVM
	{

		/// <summary>
		/// Same object handed to the base constructor, kept here with its concrete type so the
		/// properties can reach the task-specific settings.
		/// </summary>
		private EditFeatureParameterTaskDM _dataModel;

		public EditFeatureParameterTaskVM(EditFeatureParameterTaskDM dm) : base(dm)
		{
			_dataModel = dm;
		}

		#region Properties

		public ParameterType NewType
		{
			get => _dataModel.NewType;
			set => this.SetDmProperty<ParameterType>(val => _dataModel.NewType = val
				, this.NewType, value);
		}

		public RegexValue SearchBy
		{
			get => _dataModel.SearchBy;
			set => this.SetDmProperty<RegexValue>(val => _dataModel.SearchBy = val
				, this.SearchBy, value);
		}

		public SearchIn SearchIn
		{
			get => _dataModel.SearchIn;
			set => this.SetDmProperty<SearchIn>(val => _dataModel.SearchIn = val
				, this.SearchIn, value);
		}

		public String NewValue
		{
			get => _dataModel.NewValue;
			set => this.SetDmProperty<String>(val => _dataModel.NewValue = val
				, this.NewValue, value);
		}

		public Boolean ChangeInGeneric
		{
			get => _dataModel.ChangeInGeneric;
			set => this.SetDmProperty<Boolean>(val => _dataModel.ChangeInGeneric = val
				, this.ChangeInGeneric, value);
		}

		public Boolean ProcessAllInstances
		{
			get => _dataModel.ProcessAllInstances;
			set => this.SetDmProperty<Boolean>(val => _dataModel.ProcessAllInstances = val
				, this.ProcessAllInstances, value);
		}

		#endregion
	}
}
