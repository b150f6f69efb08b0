using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.ViewModels;
using System.Linq;

namespace ModelProcessor.Tasks;

/// <summary>
/// Содержит список задач (заголовок), выполняемых в начале. <br/>
/// Задача всегда вставляют в конец.
/// </summary>
/// <inheritdoc cref="TaskHeadDM"/> <inheritdoc cref="AbsTaskGroupVM"/>
public sealed class TaskHeadVM : AbsTaskGroupVM {
	#region Constructor

	/// <summary> Создает объект на основе модели данных с предоставленными данными. </summary>
	/// <param name="dm"> Модель данных. </param>
	/// <returns> Объект внутреннего представления. </returns>
	internal TaskHeadVM(TaskHeadDM dm) : base(dm) { }

	#endregion Constructor

	#region Description

	/// <inheritdoc/>
	public override bool CanBeDeleted => false;

	/// <inheritdoc/>
	public override bool IsInTaskHeader => true;

	/// <inheritdoc/>
	public override bool HasEditableDescription => false;
	#endregion Description

	#region Validate for GetFullTaskId

	/// <inheritdoc/>
	internal override string GetFullTaskId(AbsTaskNodeVM child) {
		// Index is the zero-based position among the header's children; an unknown child also
		// gives 0.
		var index = Children.Select((e, i) => (e, i)).FirstOrDefault(p => ReferenceEquals(p.e, child)).i;
		var withoutLast = GetFullTaskId();
		// Header ids use the "H" letter, e.g. "H1" for the second header task, or "P-H1" under
		// parent id "P".
		if (string.IsNullOrEmpty(withoutLast)) return $"H{index}";
		return $"{withoutLast}-H{index}";
	}

	/// <inheritdoc/>
	internal override string GetTaskId(AbsTaskNodeVM child) {
		// The short id is identical to the full id for header tasks.
		return GetFullTaskId(child);
	}
	#endregion Validate for GetFullTaskId

	#region Search && Replace

	/// <inheritdoc/>
	public override bool CanBeCopied() => false;
	#endregion Search && Replace
}
