/*
 * Holds the settings of a task that edits feature relations: find/replace pattern pairs, a block
 * of relation text to add, where to add it relative to lines matching AddLineMatch, and a
 * DisableFailureCheck switch. It uses the AddRelationLocation enum from EditModelRelationsTask,
 * but unlike that task it derives from the feature-filter base class. CloneFrom, Equals and
 * ToString each cover the same five own settings, so a new setting belongs in all three.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditFeatureRelationsTask
{

	[GTXmlType("EditFeatureRelations")]
	[Categorized(Category.Relations)]
	[TaskColor(TaskColor.Changing)]
	[TaskViewModel(typeof(EditFeatureRelationsTaskVM))]
	[TitleKey("Tasks_EditFeatureRelationsTask_Title")]
	[DescriptionKey("Tasks_EditFeatureRelationsTask_Description")]
	[TaskScope(Scope.Body)]
	[HelpKey("mp_Task_EditFeatureRelations")]
	[Since(2024, 5, 28)]
	public sealed class EditFeatureRelationsTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<EditFeatureRelationsTaskDM>, IEquatable<EditFeatureRelationsTaskDM>
	{
		#region Constructors

		public override void CloneFrom(Object instance)
		{
			var editRelationsTaskDm = (EditFeatureRelationsTaskDM)instance;

			base.CloneFrom(editRelationsTaskDm);

			DisableFailureCheck = editRelationsTaskDm.DisableFailureCheck;

			// Builds a new collection of pairs, each a separate instance from Clone(), so adding
			// or removing rows in the copy leaves the source's list untouched; AddLineMatch below
			// is cloned the same way.
			FindReplaceValues = new ObservableCollection<RegexValueTuple>(editRelationsTaskDm.FindReplaceValues.Select(r => r.Clone()));
			AddRelations = editRelationsTaskDm.AddRelations;
			AddRelationsLocation = editRelationsTaskDm.AddRelationsLocation;
			AddLineMatch = editRelationsTaskDm.AddLineMatch.Clone();
		}

		public override AbsTaskNodeDM Clone()
		{
			var copy = new EditFeatureRelationsTaskDM();
			copy.CloneFrom(this);
			return copy;
		}

		EditFeatureRelationsTaskDM IDeepCopyable<EditFeatureRelationsTaskDM>.Clone() => (EditFeatureRelationsTaskDM)Clone();

		#endregion

		#region Equality members

		public bool Equals(EditFeatureRelationsTaskDM other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			// SequenceEqual makes order count: the same two pairs listed in swapped order compare
			// unequal.
			return base.Equals(other)
				   && DisableFailureCheck.Equals(other.DisableFailureCheck)
				   && FindReplaceValues.SequenceEqual(other.FindReplaceValues)
				   && AddRelations.Equals(other.AddRelations)
				   && AddRelationsLocation.Equals(other.AddRelationsLocation)
				   && AddLineMatch.Equals(other.AddLineMatch);
		}

		public override bool Equals(Object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			return obj is EditFeatureRelationsTaskDM other && Equals(other);
		}

		#endregion


		/// <summary>
		/// Each pair renders as "first"=&gt;"second" from ValueNoChange, joined by commas; pairs
		/// (a, b) and (c, d) give "a"=&gt;"b", "c"=&gt;"d".
		/// </summary>
		public override String ToString() => $"{base.ToString()} - Edit Feature Relations (Check {DisableFailureCheck}): Replace {String.Join(", ", FindReplaceValues.Select(r => $"\"{r.First.ValueNoChange}\"=>\"{r.Second.ValueNoChange}\""))}, Add Lines {AddRelationsLocation} {AddLineMatch.ValueNoChange}: \"{AddRelations}\"";


		/// <summary>
		/// Defaults the scope to parts and assemblies only, where the other tasks here default to
		/// all model kinds or all solid kinds.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		override internal ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new()
		{
			new CreoModelTypes(CreoModelKind.Part),
			new CreoModelTypes(CreoModelKind.Assembly)
		};

		[field: GTXmlField(nameof(DisableFailureCheck))]
		public bool DisableFailureCheck { get; set; }

		[field: GTXmlField(nameof(FindReplaceValues))]
		public ObservableCollection<RegexValueTuple> FindReplaceValues { get; set; } = new ObservableCollection<RegexValueTuple>();

		[field: GTXmlField(nameof(AddRelations))]
		public String AddRelations { get; set; } = "";

		[field: GTXmlField(nameof(AddRelationsLocation))]
		public EditModelRelationsTask.AddRelationLocation AddRelationsLocation { get; set; }

		[field: GTXmlField(nameof(AddLineMatch))]
		public RegexValue AddLineMatch { get; set; } = new RegexValue();

		[GTXmlField("MatchFeature")]
		[Obsolete("Before Feature Filters")]
		readonly RegexValue _matchFeature;
	}
}
