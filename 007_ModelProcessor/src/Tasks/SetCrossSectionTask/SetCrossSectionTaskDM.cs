/*
 * Holds the settings of a task that applies a ToggleMode to a cross-section picked by a RegexValue
 * name, for solid model kinds, with cloning, equality and a text form. Clone makes an empty
 * instance and fills it through CloneFrom, which sets Name from its Clone and Mode directly.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.ToggleExplodeStateTask;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetCrossSectionTask {
	/// <summary>
	/// Shows, hides or toggles the cross-section whose name matches Name.
	/// </summary>
	[GTXmlType("SetCrossSection")]
	[Categorized(Category.CrossSection)]
	[TaskColor(TaskColor.Changing)]
	[TaskViewModel(typeof(SetCrossSectionTaskVM))]
	[TitleKey("Tasks_SetCrossSectionTask_Title")]
	[DescriptionKey("Tasks_SetCrossSectionTask_Description")]
	[TaskScope(Scope.Body)]
	public sealed class SetCrossSectionTaskDM : AbsTaskDM, IDeepCopyable<SetCrossSectionTaskDM>, IEquatable<SetCrossSectionTaskDM> {
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

		[field: GTXmlField("Name")]
		public RegexValue Name { get; set; } = new();

		/// <summary>
		/// ToggleMode comes from the ToggleExplodeStateTask namespace and, with no initializer,
		/// starts at its type's default value.
		/// </summary>
		[field: GTXmlField("Mode")]
		public ToggleMode Mode { get; set; }

		public override void CloneFrom(object instance) {
			var other = (SetCrossSectionTaskDM)instance;
			base.CloneFrom(other);
			Name = other.Name.Clone();
			Mode = other.Mode;
		}

		public override AbsTaskNodeDM Clone() {
			var clone = new SetCrossSectionTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		SetCrossSectionTaskDM IDeepCopyable<SetCrossSectionTaskDM>.Clone() => (SetCrossSectionTaskDM)Clone();

		/// <summary>
		/// Null gives false, the same instance true; otherwise base state, Name and Mode must all
		/// match.
		/// </summary>
		public bool Equals(SetCrossSectionTaskDM? other) {
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			return base.Equals(other)
				&& Name.Equals(other.Name)
				&& Mode.Equals(other.Mode);
		}

		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetCrossSectionTaskDM other && Equals(other);

		/// <summary>
		/// Yields the base text, then " - Set Cross Section ", Name's text, then Mode in brackets.
		/// </summary>
		public override string ToString() => $"{base.ToString()} - Set Cross Section {Name} ({Mode})";
	}
}
