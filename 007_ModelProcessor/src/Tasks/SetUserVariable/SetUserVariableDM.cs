/*
 * Data model for a task that sets a named user variable to a value, or increments it by a step
 * that is stored as text. The class attributes register it for XML under the type name
 * SetUserVariable and give its title, description and help resource keys. They also limit it to
 * header and body scopes and pair it with SetUserVariableVM. Clone builds a blank instance and
 * fills it through CloneFrom, and Equals compares the same four fields that CloneFrom copies, on
 * top of the base comparison.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetUserVariable
{
	[TitleKey("Tasks_SetUserVariableTask_Title")]
	[DescriptionKey("Tasks_SetUserVariableTask_Description")]
	[GTXmlType("SetUserVariable")]
	[Since(2023, 12, 20)]
	[HelpKey("mp_Task_SetUserVariable")]
	[Categorized(Category.ModelProcessor)]
	[TaskScope(Scope.Body, Scope.Header)]
	[TaskColor(TaskColor.Variable)]
	[TaskViewModel(typeof(SetUserVariableVM))]
	public sealed class SetUserVariableDM : AbsTaskDM, IDeepCopyable<SetUserVariableDM>
	{
		[field: GTXmlField("Name")]
		public string Name { get; set; } = "";

		[field: GTXmlField("Value")]
		public string Value { get; set; } = "";

		/// <summary>
		/// The step is kept as a string, not a number, and defaults to "1". This class only copies,
		/// compares and prints it as text.
		/// </summary>
		[field: GTXmlField("IncrementBy")]
		public string IncrementBy { get; set; } = "1";

		/// <summary>
		/// Defaults to a new collection with one CreoModelTypes entry per kind from
		/// AllCreoModelKinds, so a new task covers every model kind.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))];

		[field: GTXmlField("Increment")]
		public bool Increment { get; set; } = false;

		public override void CloneFrom(object instance)
		{
			// The cast has no type check, so passing an instance of any other type throws
			// InvalidCastException.
			var other = (SetUserVariableDM)instance;
			base.CloneFrom(other);
			Name = other.Name;
			Value = other.Value;
			IncrementBy = other.IncrementBy;
			Increment = other.Increment;
		}

		public override AbsTaskNodeDM Clone()
		{
			var newInstance = new SetUserVariableDM();
			newInstance.CloneFrom(this);
			return newInstance;
		}

		SetUserVariableDM IDeepCopyable<SetUserVariableDM>.Clone()
		{
			return (SetUserVariableDM)Clone();
		}

		public bool Equals(SetUserVariableDM? other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// String fields use string.Equals, which is ordinal and case-sensitive, so names "a"
			// and "A" are not equal.
			return base.Equals(other) /* keep line break */
				&& Name.Equals(other.Name) /* keep line break */
				&& Value.Equals(other.Value) /* keep line break */
				&& Increment.Equals(other.Increment) /* keep line break */
				&& IncrementBy.Equals(other.IncrementBy);
		}

		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is SetUserVariableDM other && Equals(other);
		}

		public override string ToString()
		{
			// Example: Name x, Value 5, Increment true and IncrementBy 2 give "<base> - Set User
			// Variable x to 5 (Increment by 2)". With Increment false the step still appears, as
			// "(Do not increment (2))".
			return $"{base.ToString()} - Set User Variable {Name} to {Value} {(Increment ? "(Increment by " + IncrementBy + ")" : "(Do not increment (" + IncrementBy + "))")}";
		}
	}
}
