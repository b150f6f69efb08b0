using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetFeatureInsertPositionTask
{
	/// <summary>
	/// Data of the task.
	/// </summary>
	[GTXmlType("SetFeatureInsertPosition")]
	[Categorized(Category.Model)]
	[TaskColorAttribute(TaskColor.Environment)]
	[TaskViewModel(typeof(SetFeatureInsertPositionTaskVM))]
	[TitleKey("Tasks_SetFeatureInsertPositionTask_Title")]
	[DescriptionKey("Tasks_SetFeatureInsertPositionTask_Description")]
	[TaskScope(Attributes.Scope.Body)]
	[HelpKey("mp_Task_SetFeatInsPos")]
	[Since(2024, 11, 26)]
	public sealed class SetFeatureInsertPositionTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<SetFeatureInsertPositionTaskDM>
	{
		/// <summary>
		/// Construct a new instance of the task, scope is initialized by default to all solid model kinds.
		/// </summary>
		public SetFeatureInsertPositionTaskDM()
		{
		}

		#region Methods

		/// <summary>
		/// The specific part of cloning.
		/// </summary>
		public override void CloneFrom(object instance)
		{
			var clone = (SetFeatureInsertPositionTaskDM)instance;
			// This task adds no settings of its own, so copying is entirely the base class's
			// feature-filter state.
			base.CloneFrom(clone);
		}

		/// <inheritdoc />
		public override AbsTaskNodeDM Clone()
		{
			// Clone builds a fresh instance and fills it through CloneFrom, keeping all copy logic
			// in one place.
			var result = new SetFeatureInsertPositionTaskDM();
			result.CloneFrom(this);
			return result;
		}

		/// <summary>
		/// Make a copy of the task.
		/// </summary>
		SetFeatureInsertPositionTaskDM IDeepCopyable<SetFeatureInsertPositionTaskDM>.Clone()
		{
			return (SetFeatureInsertPositionTaskDM)Clone();
		}

		#region Comparing and Equality

		/// <summary>
		/// Is the same content.
		/// </summary>
		public bool Equals(SetFeatureInsertPositionTaskDM? other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;

			// Equality depends only on the base state, since this class declares no extra fields.
			return base.Equals(other);
		}

		/// <summary>
		/// Comparer by content.
		/// </summary>
		public override bool Equals(object? obj)
		{
			return (ReferenceEquals(this, obj)) || (obj is SetFeatureInsertPositionTaskDM dm && Equals(dm));
		}

		#endregion

		/// <summary>
		/// String to display in Task List.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " - Set Feature Insert Position";
		}

		#endregion

		#region Fields

		#region Translators of Settings

		/// <summary>
		/// This scope uses only the solid model kinds, unlike the tasks that default to all kinds.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new (CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

		#endregion

		#endregion
	}
}
