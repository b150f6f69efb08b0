/*
 * Data model for an image export task that holds width and height as strings, defaulting to 640 by
 * 480, with a scope of all solid model kinds. The scope lives in an explicit field, so the setter
 * can reject null while the field attribute still maps the value for serialization. Clone and
 * CloneFrom copy base state and then the two sizes, and Equals compares the sizes after the base.
 */
using System.ComponentModel;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ExportJPGTask;

/// <summary>
/// The task's data model is responsible for holding TASK task data (e.g. user inputs). 
/// Data models are serialized/deserialized as a snapshot representation of the task in transit, for example during the pickling process.
/// </summary>
[Categorized(Category.Export)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(ExportJPGTaskVM))]
[TitleKey("Tasks_JPGExporterTask_Title")]
[DescriptionKey("Tasks_JPGExporterTask_Description")]
[HelpKey("mp_Task_ExportJPG")]
[GTXmlType("JPGExporterTask")]
[TaskScope(
	Scope.Body
	)]
[Since(2024, 2, 20)]
public sealed class ExportJPGTaskDM : AbsExportTaskDM, IEquatable<ExportJPGTaskDM>, IDeepCopyable<ExportJPGTaskDM>
{
	internal override ObservableCollection<CreoModelTypes> CreoModelScope
	{ 
		get { return _creoMdlScope;	}
		// Assigning null throws ArgumentNullException and leaves the current collection in place.
		set { _creoMdlScope = value ?? throw new ArgumentNullException(nameof(CreoModelScope)); }
	}

	[GTXmlField("CreoScope")]
	private ObservableCollection<CreoModelTypes> _creoMdlScope =
	new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions
		.AllSolidCreoModelKinds()
		.Select(kind => new CreoModelTypes(kind)));

	/// <summary>
	/// File height.
	/// Default: 480
	/// </summary>
	[field: GTXmlField("Height")]
	public string Height { get; set; } = "480";


	/// <summary>
	/// File width.
	/// Default: 640
	/// </summary>
	[field: GTXmlField("Width")]
	public string Width { get; set; } = "640";

	public ExportJPGTaskDM() : base(ExportMode.FromSettings) { }

	#region IEquatable<ExportJPGTaskDM>
	public override ExportJPGTaskDM Clone()
	{
		var clone = new ExportJPGTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	public override void CloneFrom(object instance)
	{
		ArgumentNullException.ThrowIfNull(instance, nameof(CloneFrom));
		var other = (ExportJPGTaskDM)instance;
		base.CloneFrom(other);

		// Strings are immutable, so sharing them with the source is enough for an independent
		// copy.
		this.Height = other.Height;
		this.Width = other.Width;
	}



	public bool Equals(ExportJPGTaskDM? other)
	{
		bool returnValue = base.Equals(other);
		if (returnValue)
		{
			// The sizes compare as strings with ordinal, case-sensitive equality, so "0640" and
			// "640" differ even though they name the same number.
			returnValue = returnValue
				&& this.Height.Equals(other?.Height)
				&& this.Width.Equals(other?.Width);
		}

		return returnValue;
	}


	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;

		return obj is ExportJPGTaskDM other && Equals(other);
	}

	ExportJPGTaskDM IDeepCopyable<ExportJPGTaskDM>.Clone()
	{
		return Clone();
	}
	#endregion


	public override string ToString()
	{
		const string separator = " ";
		// Joined with a space, the defaults yield the base text followed by " , Width: 640,Height:
		// 480".
		var parts = new[]
		{
			base.ToString(),
			$", Width: {Width},Height: {Height}"
		};

		return string.Join(separator, parts);
	}
}
