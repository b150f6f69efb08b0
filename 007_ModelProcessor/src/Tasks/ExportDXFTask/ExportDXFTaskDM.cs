/*
 * Data model for an export task that adds no settings of its own beyond the base. It only fixes a
 * Drawing-only default scope and constructs the base with ExportMode.FromProfile. Clone, CloneFrom
 * and Equals therefore defer wholly to the base, and ToString just appends a fixed label.
 */
using System.ComponentModel;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ExportDXFTask;

/// <summary>
/// The task's data model is responsible for holding TASK task data (e.g. user inputs). 
/// Data models are serialized/deserialized as a snapshot representation of the task in transit, for example during the pickling process.
/// </summary>
[GTXmlType("ExportDXF")]
[Categorized(Category.Export)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(ExportDXFTaskVM))]
[TitleKey("Tasks_ExportDXFTask_Title")]
[DescriptionKey("Tasks_ExportDXFTask_Description")]
[TaskScope(
	Scope.Body
	)]
[Since(2025, 4, 11)]
[HelpKey("mp_Task_ExportDXF")]
public sealed class ExportDXFTaskDM : AbsExportTaskDM, IEquatable<ExportDXFTaskDM>, IDeepCopyable<ExportDXFTaskDM>
{
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
		new ObservableCollection<CreoModelTypes> { new CreoModelTypes(CreoModelKind.Drawing) };

	/// <summary>
	/// FromProfile sets this model apart from the CreoView, DWG, IGES and JPG models, which all
	/// pass FromSettings to the base.
	/// </summary>
	public ExportDXFTaskDM(): base(ExportMode.FromProfile) { }


	#region IEquatable<ExportDXFTaskDM>
	public override ExportDXFTaskDM Clone()
	{
		var clone = new ExportDXFTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	public override void CloneFrom(object instance)
	{
		// The cast throws InvalidCastException when instance is of a different type.
		var other = (ExportDXFTaskDM)instance;
		base.CloneFrom(other);
	}



	public bool Equals(ExportDXFTaskDM? other)
	{
		return base.Equals(other);
	}


	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;

		return obj is ExportDXFTaskDM other && Equals(other);
	}

	ExportDXFTaskDM IDeepCopyable<ExportDXFTaskDM>.Clone()
	{
		return Clone();
	}
	#endregion

	public override string ToString()
	{
		return $"{base.ToString()} Export DXF";
	}
}
