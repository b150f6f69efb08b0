/*
 * Exposes the settings of an EditParameterTaskDM to its settings view. Each property reads
 * straight from the data model passed to the constructor. Each setter hands SetDmProperty a lambda
 * that writes the model, together with the current and the new value. The view model keeps no copy
 * of its own, so the data model is the only store of these settings.
 */
using System;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EditParameterTask
{
	[SettingsView(typeof(EditParameterTaskView))]
	public sealed class EditParameterTaskVM : AbsTaskVM
	{
		private readonly EditParameterTaskDM _dataModel;

		public EditParameterTaskVM(EditParameterTaskDM dm) : base(dm)
		{
			_dataModel = dm;
		}

		public ParameterType NewType
		{
			get => _dataModel.NewType;
			set => SetDmProperty(val => _dataModel.NewType = val, NewType, value);
		}

		public RegexValue SearchBy
		{
			get => _dataModel.SearchBy;
			set => SetDmProperty(val => _dataModel.SearchBy = val, SearchBy, value);
		}

		public SearchIn SearchIn
		{
			get => _dataModel.SearchIn;
			set => SetDmProperty(val => _dataModel.SearchIn = val, SearchIn, value);
		}

		public String NewValue
		{
			get => _dataModel.NewValue;
			set => SetDmProperty(val => _dataModel.NewValue = val, NewValue, value);
		}

		public Boolean ChangeInGeneric
		{
			get => _dataModel.ChangeInGeneric;
			set => SetDmProperty(val => _dataModel.ChangeInGeneric = val, ChangeInGeneric, value);
		}

		public Boolean ProcessAllInstances
		{
			get => _dataModel.ProcessAllInstances;
			set => SetDmProperty(val => _dataModel.ProcessAllInstances = val, ProcessAllInstances, value);
		}
	}
}
