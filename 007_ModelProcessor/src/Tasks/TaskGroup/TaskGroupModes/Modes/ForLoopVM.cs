/*
 * Binds the four loop settings of a ForLoopDM for ForLoopView. Each getter reads the data model
 * and each setter goes through SetDmProperty, so this view model keeps no copy of its own.
 */
namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <inheritdoc />
/// <summary>
///     ViewModel for <see cref="ForLoopDM" />.
/// </summary>
[TaskGroupModeView(typeof(ForLoopView))]
public sealed class ForLoopVM : AbsTaskGroupModeVM {
	private readonly ForLoopDM _dm;

	public ForLoopVM(ForLoopDM dm) : base(dm) {
		_dm = dm;
	}

	#region Properties

	/// <summary>
	/// The start value, increment and end value all stay strings, and nothing here parses or checks
	/// them.
	/// </summary>
	public string StartValue {
		get => _dm.StartValue;
		set => SetDmProperty(val => _dm.StartValue = val, StartValue, value);
	}

	public string Increment {
		get => _dm.Increment;
		set => SetDmProperty(val => _dm.Increment = val, Increment, value);
	}

	public string EndValueLt {
		get => _dm.EndValueLt;
		set => SetDmProperty(val => _dm.EndValueLt = val, EndValueLt, value);
	}

	public string LoopVariable {
		get => _dm.LoopVariable;
		set => SetDmProperty(val => _dm.LoopVariable = val, LoopVariable, value);
	}

	#endregion
}
