using CommunityToolkit.Mvvm.Input;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.ViewModels;
using System.Linq;

namespace ModelProcessor.Tasks;

/// <summary>
/// Содержит список задач (тело) для их выполнения. <br/>
/// Задача всегда вставляют в конец.
/// </summary>
/// <inheritdoc cref="TaskBodyDM"/> <inheritdoc cref="AbsTaskGroupVM"/>
[SettingsView(typeof(TaskBodyView))]
public sealed class TaskBodyVM : AbsTaskGroupVM {
	#region Constructor

	/// <summary> Создает объект на основе модели данных с предоставленными данными. </summary>
	/// <param name="dm"> Модель данных. </param>
	/// <returns> Объект внутреннего представления. </returns>
	internal TaskBodyVM(TaskBodyDM dm) : base(dm) { }

	#endregion Constructor

	#region Description

	/// <inheritdoc/>
	public override bool CanBeDeleted => false;

	/// <inheritdoc/>
	public override bool IsInTaskBody => true;

	/// <inheritdoc/>
	public override bool HasEditableDescription => false;
	#endregion Description

	#region Validate for GetFullTaskId

	/// <inheritdoc/>
	internal override string GetFullTaskId(AbsTaskNodeVM child) {
		// Index is the child's zero-based position; a child not found here falls back to the
		// default tuple and yields 0, the same as the first child.
		var index = Children.Select((e, i) => (e, i)).FirstOrDefault(p => ReferenceEquals(p.e, child)).i;
		var withoutLast = GetFullTaskId();
		// With an empty parent id the result has no dash prefix, e.g. the third body task becomes
		// "B2"; otherwise "P-B2" for parent id "P".
		if (string.IsNullOrEmpty(withoutLast)) return $"B{index}";
		return $"{withoutLast}-B{index}";
	}

	/// <inheritdoc/>
	internal override string GetTaskId(AbsTaskNodeVM child) {
		// In the body the short id equals the full id, so both carry the parent prefix.
		return GetFullTaskId(child);
	}
	#endregion Validate for GetFullTaskId

	#region Search && Replace

	/// <inheritdoc/>
	public override bool CanBeCopied() => false;
	#endregion Search && Replace
}
