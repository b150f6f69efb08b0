using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Tasks.TaskGroup;
using System.Linq;

namespace ModelProcessor.Tasks;

/// <summary>
/// The resources of a task list: tasks that other tasks use, such as report definitions. They are
/// not run in order like the head, body and foot.
/// </summary>
/// <inheritdoc cref="TaskResourcesDM"/> <inheritdoc cref="AbsTaskGroupVM"/>
public sealed class TaskResourcesVM : AbsTaskGroupVM {
	internal TaskResourcesVM(TaskResourcesDM dm) : base(dm) { }

	/// <inheritdoc/>
	public override bool CanBeDeleted => false;

	/// <inheritdoc/>
	public override bool IsInTaskResources => true;

	/// <inheritdoc/>
	public override bool HasEditableDescription => false;

	/// <inheritdoc/>
	internal override string GetFullTaskId(AbsTaskNodeVM child) {
		var index = Children.Select((e, i) => (e, i)).FirstOrDefault(p => ReferenceEquals(p.e, child)).i;
		var withoutLast = GetFullTaskId();
		if (string.IsNullOrEmpty(withoutLast)) return $"R{index}";
		return $"{withoutLast}-R{index}";
	}

	/// <inheritdoc/>
	internal override string GetTaskId(AbsTaskNodeVM child) => GetFullTaskId(child);

	/// <inheritdoc/>
	public override bool CanBeCopied() => false;

	/// <summary>
	/// The report definition whose report name is the given one (the name the report tasks and the
	/// report files carry), searched through the resources and their groups; null if none has it.
	/// </summary>
	public AbsReportDefinitionTaskVM? GetReportDefinitionByName(string reportName)
		=> FoldlDfs<AbsReportDefinitionTaskVM?>(null, (found, node) =>
			found ?? (node is AbsReportDefinitionTaskVM definition && definition.ReportName == reportName ? definition : null));
}
