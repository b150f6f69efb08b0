/*
 * Wraps an AbsMTEDataDM for editing: every scalar property reads straight from the data model and
 * writes through SetDmProperty, passing the current and new values. Inputs is held as a separate
 * MTEInputsVM built in the constructor from dm.Inputs, and its setter keeps that view model and
 * DataModel.Inputs pointing at the same data.
 */
using ModelProcessorControls.DataClasses;
using System;

namespace MTE.MTEData;


public abstract class AbsMTEDataVM : ModelBase
{
	private MTEInputsVM _inputs;

	protected AbsMTEDataVM(AbsMTEDataDM dm)
	{
		DataModel = dm;

		_inputs = new MTEInputsVM(dm.Inputs);
	}

	/// <summary>
	/// Virtual so a subclass can override it with a narrower data-model type, as
	/// PluginCallTemplateVM does.
	/// </summary>
	public virtual AbsMTEDataDM DataModel { get; }

	public TranslatedString Title
	{
		get => DataModel.Title;
		set => SetDmProperty(x => DataModel.Title = x, Title, value);
	}

	public TranslatedString Description
	{
		get => DataModel.Description;
		set => SetDmProperty(x => DataModel.Description = x, Description, value);
	}

	public string ProgramName
	{
		get => DataModel.ProgramName;
		set => SetDmProperty(x => DataModel.ProgramName = x, ProgramName, value);
	}

	public string ProgramVersion
	{
		get => DataModel.ProgramVersion;
		set => SetDmProperty(x => DataModel.ProgramVersion = x, ProgramVersion, value);
	}

	public string ModuleName
	{
		get => DataModel.ModuleName;
		set => SetDmProperty(x => DataModel.ModuleName = x, ModuleName, value);
	}

	public MTEInputsVM Inputs
	{
		get => _inputs;
		set
		{
			// A replacement whose data model is value-equal to the current one is ignored, so no
			// undo/redo entry is created and _inputs keeps the old view model.
			if (DataModel.Inputs.Equals(value.DataModel))
			{
				return;
			}

			// Runs before the assignments, so Inputs still returns the old view model when the
			// entry is recorded.
			CreateNewUndoRedoEntry(Inputs, value, nameof(Inputs));
			DataModel.Inputs = value.DataModel;
			_inputs = value;
		}
	}
}
