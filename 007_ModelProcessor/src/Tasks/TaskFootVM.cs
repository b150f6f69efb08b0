using CommunityToolkit.Mvvm.Input;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.ViewModels;
using System.Linq;

namespace ModelProcessor.Tasks;

/// <summary>
/// Содержит список задач (подвал), выполняемых в конце. <br/>
/// Задача всегда вставляют в конец.
/// </summary>
/// <inheritdoc cref="TaskFootDM"/> <inheritdoc cref="AbsTaskGroupVM"/>
public sealed class TaskFootVM : AbsTaskGroupVM {
	#region Constructors

	/// <summary> Создает объект на основе модели данных с предоставленными данными. </summary>
	/// <param name="dm"> Модель данных. </param>
	/// <returns> Объект внутреннего представления. </returns>
	internal TaskFootVM(TaskFootDM dm) : base(dm) { }

	#endregion Constructors

	#region Description

	/// <inheritdoc/>
	public override bool CanBeDeleted => false;

	/// <inheritdoc/>
	public override bool IsInTaskFooter => true;

	/// <inheritdoc/>
	public override bool HasEditableDescription => false;
	#endregion Description

	#region Validate for GetFullTaskId

	/// <inheritdoc/>
	internal override string GetFullTaskId(AbsTaskNodeVM child) {
		// Index is the zero-based position among the footer's children; an unknown child also
		// gives 0.
		var index = Children.Select((e, i) => (e, i)).FirstOrDefault(p => ReferenceEquals(p.e, child)).i;
		var withoutLast = GetFullTaskId();
		// Footer ids use the "F" letter, e.g. "F0" for the first footer task, or "P-F0" under
		// parent id "P".
		if (string.IsNullOrEmpty(withoutLast)) return $"F{index}";
		return $"{withoutLast}-F{index}";
	}

	/// <inheritdoc/>
	internal override string GetTaskId(AbsTaskNodeVM child) {
		// The short id is the full id here, so renumbering after a move changes both.
		return GetFullTaskId(child);
	}
	#endregion Validate for GetFullTaskId

	#region Search && Replace

	/// <inheritdoc/>
	public override bool CanBeCopied() => false;
	#endregion Search && Replace
}
