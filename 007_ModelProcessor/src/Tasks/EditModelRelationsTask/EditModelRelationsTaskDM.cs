/*
 * Holds the settings of a task that edits relations at model level. EditIn selects where to edit,
 * using the search-in type of the solid relation-exists filter. The other settings are the
 * find/replace pairs, the relation text to add with its location and anchor pattern, and a
 * DisableFailureCheck switch. The class derives from AbsTaskDM rather than the feature-filter
 * base. Deep copy, equality and the text form each cover all six own settings plus the base state.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Filters.SolidRelationExistsFilter;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditModelRelationsTask
{
	[GTXmlType("EditModelRelations")]
	[Categorized(Category.Relations)]
	[TaskColor(TaskColor.Changing)]
	[TaskViewModel(typeof(EditModelRelationsTaskVM))]
	[TitleKey("Tasks_EditModelRelationsTask_Title")]
	[DescriptionKey("Tasks_EditModelRelationsTask_Description")]
	[TaskScope(Scope.Body)]
	[HelpKey("mp_Task_EditModelRelations")]
	[Since(2024, 5, 27)]
	public sealed class EditModelRelationsTaskDM : AbsTaskDM, IDeepCopyable<EditModelRelationsTaskDM>, IEquatable<EditModelRelationsTaskDM>
	{
		#region Constructors

		public override void CloneFrom(Object instance)
		{
			// A cast, so passing another task type throws before anything is copied.
			var editRelationsTaskDm = (EditModelRelationsTaskDM)instance;

			base.CloneFrom(editRelationsTaskDm);

			EditIn = editRelationsTaskDm.EditIn;
			DisableFailureCheck = editRelationsTaskDm.DisableFailureCheck;

			// Copies each pair through Clone() into a fresh collection, and AddLineMatch is cloned
			// below, so copy and source hold separate instances; EditIn, the flag, the text and
			// the location are assigned directly.
			FindReplaceValues = new ObservableCollection<RegexValueTuple>(editRelationsTaskDm.FindReplaceValues.Select(r => r.Clone()));
			AddRelations = editRelationsTaskDm.AddRelations;
			AddRelationsLocation = editRelationsTaskDm.AddRelationsLocation;
			AddLineMatch = editRelationsTaskDm.AddLineMatch.Clone();
		}

		public override AbsTaskNodeDM Clone()
		{
			var copy = new EditModelRelationsTaskDM();
			copy.CloneFrom(this);
			return copy;
		}

		EditModelRelationsTaskDM IDeepCopyable<EditModelRelationsTaskDM>.Clone() => (EditModelRelationsTaskDM)Clone();

		#endregion

		#region Equality members

		public bool Equals(EditModelRelationsTaskDM other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Pairs are compared in order by SequenceEqual, so reordering rows makes two otherwise
			// identical tasks unequal.
			return base.Equals(other)
				   && EditIn.Equals(other.EditIn)
				   && DisableFailureCheck.Equals(other.DisableFailureCheck)
				   && FindReplaceValues.SequenceEqual(other.FindReplaceValues)
				   && AddRelations.Equals(other.AddRelations)
				   && AddRelationsLocation.Equals(other.AddRelationsLocation)
				   && AddLineMatch.Equals(other.AddLineMatch);
		}

		public override bool Equals(Object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			return obj is EditModelRelationsTaskDM other && Equals(other);
		}

		#endregion


		public override String ToString() => $"{base.ToString()} - Edit Relations (Check {DisableFailureCheck}) in {EditIn}: Replace {String.Join(", ", FindReplaceValues.Select(r => $"\"{r.First.ValueNoChange}\"=>\"{r.Second.ValueNoChange}\""))}, Add Lines {AddRelationsLocation} {AddLineMatch.ValueNoChange}: \"{AddRelations}\"";


		/// <summary>
		/// Defaults the scope to every kind from AllSolidCreoModelKinds, each wrapped in a
		/// CreoModelTypes.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		override internal ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new (CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

		[field: GTXmlField(nameof(EditIn))]
		public SolidRelationExistsFilterSearchIn EditIn { get; set; }

		[field: GTXmlField(nameof(DisableFailureCheck))]
		public bool DisableFailureCheck { get; set; }

		[field: GTXmlField(nameof(FindReplaceValues))]
		public ObservableCollection<RegexValueTuple> FindReplaceValues { get; set; } = new ObservableCollection<RegexValueTuple>();

		[field: GTXmlField(nameof(AddRelations))]
		public String AddRelations { get; set; } = "";

		/// <summary>
		/// This enum type is shared with EditFeatureRelationsTaskDM.
		/// </summary>
		[field: GTXmlField(nameof(AddRelationsLocation))]
		public AddRelationLocation AddRelationsLocation { get; set; }

		[field: GTXmlField(nameof(AddLineMatch))]
		public RegexValue AddLineMatch { get; set; } = new RegexValue();
	}
}
