/*
 * Data model for an export task with five settings beyond the base: an assembly config and four
 * flags named for quilts, solids, surfaces and wireframe. The default scope covers every solid
 * model kind. Clone builds a default instance, and CloneFrom copies base state before the five
 * settings. Equals compares the settings in the same order, only after the base matches, and
 * ToString lists the flags and then the assembly config.
 */
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ExportIGESTask;

/// <summary>
/// The task's data model is responsible for holding TASK task data (e.g. user inputs). 
/// Data models are serialized/deserialized as a snapshot representation of the task in transit, for example during the pickling process.
/// </summary>
[GTXmlType("ExportIGES")]
[Categorized(Category.Export)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(ExportIGESTaskVM))]
[TitleKey("Tasks_ExportIGESTask_Title")]
[DescriptionKey("Tasks_ExportIGESTask_Description")]
[TaskScope(
	Scope.Body
	)]
[Since(2025, 4, 8)]
[HelpKey("mp_Task_ExportIGES")]
public sealed class ExportIGESTaskDM : AbsExportTaskDM, IEquatable<ExportIGESTaskDM>, IDeepCopyable<ExportIGESTaskDM>
{
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
		new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions
			.AllSolidCreoModelKinds()
			.Select(v => new CreoModelTypes(v)));

	/// <summary>
	/// Holds its type's default value until set, as do the four flags, which start false.
	/// </summary>
	[field: GTXmlField("AssemblyConfig")]
	public IgesAssyConfig AssemblyConfig { get; set; }

	[field: GTXmlField("ExportQuilts")]
	public bool ExportQuilts { get; set; }

	[field: GTXmlField("ExportSolids")]
	public bool ExportSolids { get; set; }

	[field: GTXmlField("ExportSurfaces")]
	public bool ExportSurfaces { get; set; }

	[field: GTXmlField("ExportWireframe")]
	public bool ExportWireframe { get; set; }

	public ExportIGESTaskDM():base(ExportMode.FromSettings) { }

	#region IEquatable<ExportIGESTaskDM>
	public override ExportIGESTaskDM Clone()
	{
		var clone = new ExportIGESTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	public override void CloneFrom(object instance)
	{
		ArgumentNullException.ThrowIfNull(instance, nameof(CloneFrom));
		var other = (ExportIGESTaskDM)instance;
		base.CloneFrom(other);

		// Any setting added to the class needs a line here and a matching line in Equals;
		// otherwise clones lose the setting and equality ignores it.
		this.AssemblyConfig = other.AssemblyConfig;
		this.ExportQuilts = other.ExportQuilts;
		this.ExportSolids = other.ExportSolids;
		this.ExportSurfaces = other.ExportSurfaces;
		this.ExportWireframe = other.ExportWireframe;
	}



	public bool Equals(ExportIGESTaskDM? other)
	{
		bool returnValue = base.Equals(other);
		if (returnValue)
		{
			// Each line short-circuits, so comparison stops at the first differing setting; == on
			// the flags is plain value equality.
			returnValue = returnValue && AssemblyConfig == other.AssemblyConfig;
			returnValue = returnValue && ExportQuilts == other.ExportQuilts;
			returnValue = returnValue && ExportSolids == other.ExportSolids;
			returnValue = returnValue && ExportSurfaces == other.ExportSurfaces;
			returnValue = returnValue && ExportWireframe == other.ExportWireframe;
		}
		return returnValue;
	}


	public override bool Equals(object? obj)
	{
		if (ReferenceEquals(this, obj))
			return true;

		return obj is ExportIGESTaskDM other && Equals(other);
	}

	ExportIGESTaskDM IDeepCopyable<ExportIGESTaskDM>.Clone()
	{
		return Clone();
	}
	#endregion

	public override string ToString()
	{
		// The flags print as bool text in declaration order, for example True False True False,
		// followed by the assembly config in parentheses.
		return $"{base.ToString()} Export IGES: {ExportQuilts} {ExportSolids} {ExportSurfaces} {ExportWireframe} (AssemblyKind {AssemblyConfig})"; ;
	}
}
