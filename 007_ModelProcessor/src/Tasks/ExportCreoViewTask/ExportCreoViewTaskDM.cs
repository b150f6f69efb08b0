/*
 * Holds the user settings of one export task as a data model, with XML field attributes mapping
 * the settings for serialization. The class attributes tie it to its view model, category, scope
 * and text keys. Its only setting beyond the base is CreoViewFileKind. Clone creates a fresh
 * instance and hands it to CloneFrom, which lets the base copy its state before copying that
 * setting. Equals follows the same base-first order.
 */
using System.ComponentModel;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System.Collections.ObjectModel;
using System.Linq;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ExportCreoViewTask;

/// <summary>
/// The task's data model is responsible for holding TASK task data (e.g. user inputs). 
/// Data models are serialized/deserialized as a snapshot representation of the task in transit, for example during the pickling process.
/// </summary>
[GTXmlType("ExportCreoView")]
[Categorized(Category.Export)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(ExportCreoViewTaskVM))]
[TitleKey("Tasks_ExportCreoViewTask_Title")]
[DescriptionKey("Tasks_ExportCreoViewTask_Description")]
[TaskScope(
	Scope.Body
	)]
[Since(2025, 4, 8)]
[HelpKey("mp_Task_ExportCreoView")]
public sealed class ExportCreoViewTaskDM : AbsExportTaskDM, IEquatable<ExportCreoViewTaskDM>, IDeepCopyable<ExportCreoViewTaskDM>
{
	/// <summary>
	/// Defaults to one CreoModelTypes entry per kind returned by AllSolidCreoModelKinds; the
	/// initializer runs per instance, so each model gets its own collection.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
		new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions
			.AllSolidCreoModelKinds()
			.Select(v => new CreoModelTypes(v)));

	[field: GTXmlField("CreoViewFileKind")]
	public CreoViewKind CreoViewFileKind { get; set; }

	public ExportCreoViewTaskDM() : base(ExportMode.FromSettings) { }

	#region IEquatable<ExportCreoViewTaskDM>
	public override ExportCreoViewTaskDM Clone()
	{
		var clone = new ExportCreoViewTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	public override void CloneFrom(object instance)
	{
		ArgumentNullException.ThrowIfNull(instance, nameof(CloneFrom));
		var other = (ExportCreoViewTaskDM)instance;
		base.CloneFrom(other);

		this.CreoViewFileKind = other.CreoViewFileKind;
	}



	public bool Equals(ExportCreoViewTaskDM? other)
	{
		// The own field is compared only when the base already reports equality, so a base
		// mismatch short-circuits to false.
		bool returnValue = base.Equals(other);
		if (returnValue)
		{
			returnValue = returnValue && CreoViewFileKind.Equals(other?.CreoViewFileKind);
		}
		
		return returnValue;
	}


	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;

		return obj is ExportCreoViewTaskDM other && Equals(other);
	}

	ExportCreoViewTaskDM IDeepCopyable<ExportCreoViewTaskDM>.Clone()
	{
		return Clone();
	}
	#endregion


	public override string ToString()
	{
		return $"{base.ToString()} Export Creo View (Kind {CreoViewFileKind})";
	}
}
