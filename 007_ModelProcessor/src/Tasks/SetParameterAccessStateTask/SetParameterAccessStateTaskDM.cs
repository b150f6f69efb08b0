/*
 * Holds the settings of a task that sets an AccessState on parameters picked by a RegexValue
 * pattern, with cloning, equality and a text form. Clone builds an empty instance and fills it
 * through CloneFrom, so a new setting must be added there and in Equals.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetParameterAccessStateTask
{
	/// <summary>
	/// Sets the access state of the parameters whose name matches Name.
	/// </summary>
	[GTXmlType("SetParameterAccessState")]
	[Categorized(Category.Parameter)]
	[TaskColor(TaskColor.Changing)]
	[TaskViewModel(typeof(SetParameterAccessStateTaskVM))]
	[TitleKey("Tasks_SetParameterAccessStateTask_Title")]
	[DescriptionKey("Tasks_SetParameterAccessStateTask_Description")]
	[TaskScope(Scope.Body)]
	public sealed class SetParameterAccessStateTaskDM : AbsTaskDM, IDeepCopyable<SetParameterAccessStateTaskDM>, IEquatable<SetParameterAccessStateTaskDM>
	{
		/// <summary>
		/// Unlike the solid-only tasks, the default scope uses AllCreoModelKinds, one
		/// CreoModelTypes per kind it returns.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

		[field: GTXmlField("Name")]
		public RegexValue Name { get; set; } = new();

		/// <summary>
		/// With no initializer, AccessState starts at its type's default value.
		/// </summary>
		[field: GTXmlField("AccessState")]
		public AccessState AccessState { get; set; }

		/// <summary>
		/// Casts first, so another task type throws InvalidCastException before base.CloneFrom
		/// runs.
		/// </summary>
		public override void CloneFrom(object instance)
		{
			var other = (SetParameterAccessStateTaskDM)instance;
			base.CloneFrom(other);
			Name = other.Name.Clone();
			AccessState = other.AccessState;
		}

		public override AbsTaskNodeDM Clone()
		{
			var clone = new SetParameterAccessStateTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		SetParameterAccessStateTaskDM IDeepCopyable<SetParameterAccessStateTaskDM>.Clone() => (SetParameterAccessStateTaskDM)Clone();

		public bool Equals(SetParameterAccessStateTaskDM? other)
		{
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			return base.Equals(other)
				&& Name.Equals(other.Name)
				&& AccessState.Equals(other.AccessState);
		}

		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetParameterAccessStateTaskDM other && Equals(other);

		/// <summary>
		/// Yields the base text, then " - Set Access State of Parameters ", Name's text, " to " and
		/// AccessState.
		/// </summary>
		public override string ToString() => $"{base.ToString()} - Set Access State of Parameters {Name} to {AccessState}";
	}
}
