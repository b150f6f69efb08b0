/*
 * Data model for an export task whose one setting beyond the base is a DWGExportConfig, with class
 * attributes registering its XML name, view model, category, scope and text keys. Clone makes a
 * new instance, and CloneFrom copies base state first, then ExportConfig. Equals checks the base
 * before ExportConfig, and ToString appends the config after the base text.
 */
using System.ComponentModel;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ExportDWGTask;

/// <summary>
/// The task's data model is responsible for holding TASK task data (e.g. user inputs). 
/// Data models are serialized/deserialized as a snapshot representation of the task in transit, for example during the pickling process.
/// </summary>
[GTXmlType("ExportDWG")]
[Categorized(Category.Export)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(ExportDWGTaskVM))]
[TitleKey("Tasks_ExportDWG_Title")]
[DescriptionKey("Tasks_ExportDWG_Description")]
[TaskScope(
	Scope.Body
	)]
[Since(2025, 4, 25)]
[HelpKey("mp_Task_ExportDWG")]
public sealed class ExportDWGTaskDM : AbsExportTaskDM, IEquatable<ExportDWGTaskDM>, IDeepCopyable<ExportDWGTaskDM>
{
	/// <summary>
	/// Unlike the CreoView and IGES models, whose default covers every solid kind, the scope here
	/// starts as a single Drawing entry.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
		new ObservableCollection<CreoModelTypes> { new CreoModelTypes(CreoModelKind.Drawing) };

	
	[field: GTXmlField("ExportConfig")]
	public DWGExportConfig ExportConfig { get; set; }

	public ExportDWGTaskDM() : base(ExportMode.FromSettings) { }

	#region IEquatable<ExportDWGTaskDM>
	/// <summary>
	/// Builds the copy by constructing a default instance and letting CloneFrom overwrite it, so
	/// any new field must be added to CloneFrom to survive cloning.
	/// </summary>
	public override ExportDWGTaskDM Clone()
	{
		var clone = new ExportDWGTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	public override void CloneFrom(object instance)
	{
		ArgumentNullException.ThrowIfNull(instance, nameof(CloneFrom));
		var other = (ExportDWGTaskDM)instance;
		base.CloneFrom(other);

		this.ExportConfig = other.ExportConfig;
	}



	public bool Equals(ExportDWGTaskDM? other)
	{
		bool returnValue = base.Equals(other);
		if (returnValue)
		{
			// ExportConfig's own Equals decides this comparison, and it is reached only after the
			// base check passes.
			returnValue = returnValue && ExportConfig.Equals(other?.ExportConfig);
		}

		return returnValue;
	}


	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;

		return obj is ExportDWGTaskDM other && Equals(other);
	}

	ExportDWGTaskDM IDeepCopyable<ExportDWGTaskDM>.Clone()
	{
		return Clone();
	}
	#endregion


	public override string ToString()
	{
		return $"{base.ToString()} Export DWG (Kind {ExportConfig})";
	}
}
