/*
 * Data model of the task that changes the type and value of model parameters whose names match
 * SearchBy. It stores the search pattern and where to search, the new type and value, and the
 * flags ChangeInGeneric and ProcessAllInstances, each under its GTXmlField name. CloneFrom copies
 * base state first and then every member, cloning only the RegexValue. Clone builds an empty
 * instance and fills it through CloneFrom. Equals compares base state and all six members.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditParameterTask
{
	/// <summary>
	/// Changes type and value of the model parameters that SearchBy matches.
	/// </summary>
	[GTXmlType("EditParameter")]
	[Categorized(Category.Parameter)]
	[TaskColor(TaskColor.Changing)]
	[TaskViewModel(typeof(EditParameterTaskVM))]
	[TitleKey("Tasks_EditParameterTask_Title")]
	[DescriptionKey("Tasks_EditParameterTask_Description")]
	[TaskScope(Scope.Body)]
	public sealed class EditParameterTaskDM : AbsTaskDM, IDeepCopyable<EditParameterTaskDM>, IEquatable<EditParameterTaskDM>
	{
		public override void CloneFrom(Object instance)
		{
			// A wrong argument type throws InvalidCastException here, before any member is copied.
			var other = (EditParameterTaskDM)instance;

			base.CloneFrom(other);

			NewType = other.NewType;
			SearchIn = other.SearchIn;
			// Of the members copied here, only SearchBy is neither a value type nor a string, so
			// it alone is cloned.
			SearchBy = other.SearchBy.Clone();
			ChangeInGeneric = other.ChangeInGeneric;
			ProcessAllInstances = other.ProcessAllInstances;
			NewValue = other.NewValue;
		}

		public override AbsTaskNodeDM Clone()
		{
			var copy = new EditParameterTaskDM();
			copy.CloneFrom(this);
			return copy;
		}

		EditParameterTaskDM IDeepCopyable<EditParameterTaskDM>.Clone() => (EditParameterTaskDM)Clone();

		public bool Equals(EditParameterTaskDM? other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Enums and Booleans compare by value. NewValue uses ordinal string comparison, so
			// "10" and "10.0" differ.
			return base.Equals(other)
				   && NewType.Equals(other.NewType)
				   && SearchIn.Equals(other.SearchIn)
				   && SearchBy.Equals(other.SearchBy)
				   && ChangeInGeneric.Equals(other.ChangeInGeneric)
				   && ProcessAllInstances.Equals(other.ProcessAllInstances)
				   && NewValue.Equals(other.NewValue);
		}

		public override bool Equals(Object? obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			return obj is EditParameterTaskDM other && Equals(other);
		}

		/// <summary>
		/// SearchIn is printed inside double quotes, and the two flags appear as True or False at
		/// the end.
		/// </summary>
		public override String ToString() => $"{base.ToString()} - Edit parameter by {SearchBy} \"{SearchIn}\" - Change type to {NewType} and value to {NewValue}, {ChangeInGeneric} {ProcessAllInstances}";

		/// <summary>
		/// Defaults to one entry per kind from AllCreoModelKinds, not only the solid kinds.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		override internal ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new (CreoModelKindExtensions.AllCreoModelKinds()
			.Select(kind => new CreoModelTypes(kind)));

		/// <summary>
		/// When unset, NewType holds the default value of ParameterType; SearchIn below likewise
		/// holds the default of its enum.
		/// </summary>
		[field: GTXmlField("NewType")]
		public ParameterType NewType { get; set; }

		/// <summary>
		/// Starts as a RegexValue built from an empty string rather than null, so Clone, Equals and
		/// ToString can use it directly.
		/// </summary>
		[field: GTXmlField("SearchBy")]
		public RegexValue SearchBy { get; set; } = new ("");

		[field: GTXmlField("SearchIn")]
		public SearchIn SearchIn { get; set; }

		[field: GTXmlField("NewValue")]
		public String NewValue { get; set; } = "";

		[field: GTXmlField("ChangeInGeneric")]
		public Boolean ChangeInGeneric { get; set; }

		[field: GTXmlField("ProcessAllInstances")]
		public Boolean ProcessAllInstances { get; set; }
	}
}
