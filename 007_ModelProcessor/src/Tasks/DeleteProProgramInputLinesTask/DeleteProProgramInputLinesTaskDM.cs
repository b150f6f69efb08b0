/*
 * Data model of the task that deletes Pro/PROGRAM input lines matching a list of RegexValue
 * patterns serialized under GTXmlField names. CloneFrom copies base state, then builds a new list
 * of cloned patterns. Clone creates an empty instance and fills it through CloneFrom. Equals
 * requires equal base state and the same patterns in the same order.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteProProgramInputLinesTask {
	/// <summary>
	/// Deletes the input lines of the Pro/PROGRAM of the model whose names match.
	/// </summary>
	[GTXmlType("DeleteProProgramInputLines")]
	[Categorized(Category.ProProgram)]
	[TaskColor(TaskColor.Removing)]
	[TaskViewModel(typeof(DeleteProProgramInputLinesTaskVM))]
	[TitleKey("Tasks_DeleteProProgramInputLinesTask_Title")]
	[DescriptionKey("Tasks_DeleteProProgramInputLinesTask_Description")]
	[TaskScope(Scope.Body)]
	public sealed class DeleteProProgramInputLinesTaskDM : AbsTaskDM, IDeepCopyable<DeleteProProgramInputLinesTaskDM>, IEquatable<DeleteProProgramInputLinesTaskDM> {
		/// <summary>
		/// Defaults to one entry per kind from AllSolidCreoModelKinds.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
			new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

		/// <summary>
		/// Each entry is one pattern for input line names; the list starts empty.
		/// </summary>
		[field: GTXmlField("Lines")]
		public ObservableCollection<RegexValue> Lines { get; set; } = [];

		public override void CloneFrom(object instance) {
			var other = (DeleteProProgramInputLinesTaskDM)instance;
			base.CloneFrom(other);
			// Builds a new collection, so adding or removing patterns on the copy does not change
			// the source's list.
			Lines = new(other.Lines.Select(l => l.Clone()));
		}

		public override AbsTaskNodeDM Clone() {
			var clone = new DeleteProProgramInputLinesTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		/// <summary>
		/// Casting the base-typed Clone result is sound because Clone always creates this class.
		/// </summary>
		DeleteProProgramInputLinesTaskDM IDeepCopyable<DeleteProProgramInputLinesTaskDM>.Clone() => (DeleteProProgramInputLinesTaskDM)Clone();

		public bool Equals(DeleteProProgramInputLinesTaskDM? other) {
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			// SequenceEqual checks position by position, so the same patterns in a different order
			// count as unequal.
			return base.Equals(other)
				&& Lines.SequenceEqual(other.Lines);
		}

		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is DeleteProProgramInputLinesTaskDM other && Equals(other);

		/// <summary>
		/// Patterns are joined with ", " using each pattern's own ToString.
		/// </summary>
		public override string ToString() => $"{base.ToString()} - Delete Pro/PROGRAM input lines {string.Join(", ", Lines)}";
	}
}
