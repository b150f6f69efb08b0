/*
 * Data model of the task that deletes matching Pro/PROGRAM lines, or a block between a begin
 * pattern and an end pattern, with an AutoFindEndIf flag. CloneFrom copies base state, clones the
 * line patterns into a new list and clones both block patterns. Clone creates an empty instance
 * and fills it through CloneFrom. Equals compares base state, the line list in order, both block
 * patterns and the flag.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteProProgramLinesTask {
	/// <summary>
	/// Deletes the lines of the Pro/PROGRAM of the model that match, or a block of lines between two matching lines.
	/// </summary>
	[GTXmlType("DeleteProProgramLines")]
	[Categorized(Category.ProProgram)]
	[TaskColor(TaskColor.Removing)]
	[TaskViewModel(typeof(DeleteProProgramLinesTaskVM))]
	[TitleKey("Tasks_DeleteProProgramLinesTask_Title")]
	[DescriptionKey("Tasks_DeleteProProgramLinesTask_Description")]
	[TaskScope(Scope.Body)]
	public sealed class DeleteProProgramLinesTaskDM : AbsTaskDM, IDeepCopyable<DeleteProProgramLinesTaskDM>, IEquatable<DeleteProProgramLinesTaskDM> {
		/// <summary>
		/// Defaults to one entry per kind from AllSolidCreoModelKinds.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
			new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

		[field: GTXmlField("Lines")]
		public ObservableCollection<RegexValue> Lines { get; set; } = [];

		/// <summary>
		/// The block patterns start as fresh RegexValue instances rather than null, so CloneFrom,
		/// Equals and ToString can call them without null checks.
		/// </summary>
		[field: GTXmlField("DeleteBlockBegin")]
		public RegexValue DeleteBlockBegin { get; set; } = new();

		[field: GTXmlField("DeleteBlockEnd")]
		public RegexValue DeleteBlockEnd { get; set; } = new();

		[field: GTXmlField("AutoFindEndIf")]
		public bool AutoFindEndIf { get; set; }

		public override void CloneFrom(object instance) {
			var other = (DeleteProProgramLinesTaskDM)instance;
			base.CloneFrom(other);
			// Builds a new collection of cloned patterns, so list changes on the copy stay off the
			// source.
			Lines = new(other.Lines.Select(l => l.Clone()));
			// Each block pattern is replaced by its Clone result instead of keeping the source's
			// reference.
			DeleteBlockBegin = other.DeleteBlockBegin.Clone();
			DeleteBlockEnd = other.DeleteBlockEnd.Clone();
			AutoFindEndIf = other.AutoFindEndIf;
		}

		public override AbsTaskNodeDM Clone() {
			var clone = new DeleteProProgramLinesTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		/// <summary>
		/// The cast is sound because the base-typed Clone always builds this class.
		/// </summary>
		DeleteProProgramLinesTaskDM IDeepCopyable<DeleteProProgramLinesTaskDM>.Clone() => (DeleteProProgramLinesTaskDM)Clone();

		public bool Equals(DeleteProProgramLinesTaskDM? other) {
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			// The order of Lines matters for equality. The block patterns use RegexValue.Equals
			// and the flag uses a plain comparison.
			return base.Equals(other)
				&& Lines.SequenceEqual(other.Lines)
				&& DeleteBlockBegin.Equals(other.DeleteBlockBegin)
				&& DeleteBlockEnd.Equals(other.DeleteBlockEnd)
				&& AutoFindEndIf == other.AutoFindEndIf;
		}

		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is DeleteProProgramLinesTaskDM other && Equals(other);

		/// <summary>
		/// Lists the line patterns, the block bounds and the AutoFindEndIf value.
		/// </summary>
		public override string ToString() => $"{base.ToString()} - Delete Pro/PROGRAM lines {string.Join(", ", Lines)}, block from {DeleteBlockBegin} to {DeleteBlockEnd} (EndIf {AutoFindEndIf})";
	}
}
