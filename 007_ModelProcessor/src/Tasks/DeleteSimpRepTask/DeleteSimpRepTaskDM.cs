/*
 * Data model of the task that deletes simplified representations whose names match a list of
 * RegexValue patterns. CloneFrom copies base state and then builds a new list from each pattern's
 * Clone. Clone creates an empty instance and fills it through CloneFrom. Equals requires equal
 * base state and equal patterns in the same order.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteSimpRepTask {
	/// <summary>
	/// Deletes the simplified representations whose names match.
	/// </summary>
	[GTXmlType("DeleteSimpRep")]
	[Categorized(Category.SimpRep)]
	[TaskColor(TaskColor.Removing)]
	[TaskViewModel(typeof(DeleteSimpRepTaskVM))]
	[TitleKey("Tasks_DeleteSimpRepTask_Title")]
	[DescriptionKey("Tasks_DeleteSimpRepTask_Description")]
	[TaskScope(Scope.Body)]
	public sealed class DeleteSimpRepTaskDM : AbsTaskDM, IDeepCopyable<DeleteSimpRepTaskDM>, IEquatable<DeleteSimpRepTaskDM> {
		/// <summary>
		/// Defaults to one entry per kind from AllSolidCreoModelKinds.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
			new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

		[field: GTXmlField("Names")]
		public ObservableCollection<RegexValue> Names { get; set; } = [];

		public override void CloneFrom(object instance) {
			var other = (DeleteSimpRepTaskDM)instance;
			base.CloneFrom(other);
			// Builds a new collection, so adding or removing names on the copy leaves the source
			// list as it was.
			Names = new(other.Names.Select(n => n.Clone()));
		}

		public override AbsTaskNodeDM Clone() {
			var clone = new DeleteSimpRepTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		/// <summary>
		/// The cast is sound because the base-typed Clone always builds this class.
		/// </summary>
		DeleteSimpRepTaskDM IDeepCopyable<DeleteSimpRepTaskDM>.Clone() => (DeleteSimpRepTaskDM)Clone();

		public bool Equals(DeleteSimpRepTaskDM? other) {
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Lists ["A", "B"] and ["B", "A"] compare unequal, since SequenceEqual checks position
			// by position.
			return base.Equals(other)
				&& Names.SequenceEqual(other.Names);
		}

		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is DeleteSimpRepTaskDM other && Equals(other);

		public override string ToString() => $"{base.ToString()} - Delete all simplified representations named {string.Join(", ", Names)}";
	}
}
