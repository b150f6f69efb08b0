/*
 * Holds the settings of a task that picks a combined state by a RegexValue name, for solid model
 * kinds, and supports cloning, equality and a text form. Clone creates an empty instance and fills
 * it through CloneFrom.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetCombinedStateTask {
	/// <summary>
	/// Makes the combined state whose name matches Name the active one.
	/// </summary>
	[GTXmlType("SetCombinedState")]
	[Categorized(Category.CombinedState)]
	[TaskColor(TaskColor.Changing)]
	[TaskViewModel(typeof(SetCombinedStateTaskVM))]
	[TitleKey("Tasks_SetCombinedStateTask_Title")]
	[DescriptionKey("Tasks_SetCombinedStateTask_Description")]
	[TaskScope(Scope.Body)]
	public sealed class SetCombinedStateTaskDM : AbsTaskDM, IDeepCopyable<SetCombinedStateTaskDM>, IEquatable<SetCombinedStateTaskDM> {
		/// <summary>
		/// The default scope lists one CreoModelTypes entry for each kind AllSolidCreoModelKinds
		/// returns; the attribute sits on the backing field because of the field: target.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

		[field: GTXmlField("Name")]
		public RegexValue Name { get; set; } = new();

		/// <summary>
		/// Casts first, so passing another task type throws InvalidCastException before the base
		/// state is touched.
		/// </summary>
		public override void CloneFrom(object instance) {
			var other = (SetCombinedStateTaskDM)instance;
			base.CloneFrom(other);
			Name = other.Name.Clone();
		}

		public override AbsTaskNodeDM Clone() {
			var clone = new SetCombinedStateTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		SetCombinedStateTaskDM IDeepCopyable<SetCombinedStateTaskDM>.Clone() => (SetCombinedStateTaskDM)Clone();

		public bool Equals(SetCombinedStateTaskDM? other) {
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Past the null and same-instance checks, the base state must match and Name must
			// match by RegexValue.Equals, which decides what counts as the same pattern.
			return base.Equals(other)
				&& Name.Equals(other.Name);
		}

		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetCombinedStateTaskDM other && Equals(other);

		public override string ToString() => $"{base.ToString()} - Set Combined State {Name}";
	}
}
