/*
 * Holds the settings of a task that activates a layer state picked by a RegexValue pattern, for
 * solid model kinds, with cloning, equality and a text form. Clone builds an empty instance and
 * fills it through CloneFrom.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetLayerStateTask
{
	/// <summary>
	/// Makes the layer state whose name matches Name the active one.
	/// </summary>
	[GTXmlType("SetLayerState")]
	[Categorized(Category.Layer)]
	[TaskColor(TaskColor.Changing)]
	[TaskViewModel(typeof(SetLayerStateTaskVM))]
	[TitleKey("Tasks_SetLayerStateTask_Title")]
	[DescriptionKey("Tasks_SetLayerStateTask_Description")]
	[TaskScope(Scope.Body)]
	public sealed class SetLayerStateTaskDM : AbsTaskDM, IDeepCopyable<SetLayerStateTaskDM>, IEquatable<SetLayerStateTaskDM>
	{
		/// <summary>
		/// The default scope has one CreoModelTypes per kind from AllSolidCreoModelKinds; the
		/// field: target puts the attribute on the backing field.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

		[field: GTXmlField("Name")]
		public RegexValue Name { get; set; } = new();

		/// <summary>
		/// Casts first, so another task type throws InvalidCastException before base.CloneFrom
		/// runs.
		/// </summary>
		public override void CloneFrom(object instance)
		{
			var other = (SetLayerStateTaskDM)instance;
			base.CloneFrom(other);
			Name = other.Name.Clone();
		}

		public override AbsTaskNodeDM Clone()
		{
			var clone = new SetLayerStateTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		SetLayerStateTaskDM IDeepCopyable<SetLayerStateTaskDM>.Clone() => (SetLayerStateTaskDM)Clone();

		public bool Equals(SetLayerStateTaskDM? other)
		{
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			return base.Equals(other)
				&& Name.Equals(other.Name);
		}

		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetLayerStateTaskDM other && Equals(other);

		/// <summary>
		/// Yields the base text followed by " - Set Layer State " and Name's text.
		/// </summary>
		public override string ToString() => $"{base.ToString()} - Set Layer State {Name}";
	}
}
