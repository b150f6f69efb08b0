using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetLayerStatusTask
{
	/// <summary>
	/// Data of the Set Layer statuses Task.
	/// </summary>
	[GTXmlType("SetLayerStatus")]
	[Categorized(Category.Layer)]
	[TaskColorAttribute(TaskColor.Changing)]
	[TaskViewModel(typeof(SetLayerStatusTaskVM))]
	[TitleKey("Tasks_SetLayerStatusTask_Title")]
	[DescriptionKey("Tasks_SetLayerStatusTask_Description")]
	[TaskScope(Attributes.Scope.Body)]
	[HelpKey("mp_Task_SetLayerStatus")]
	[Since(2024, 4, 23)]
	public sealed class SetLayerStatusTaskDM : AbsTaskDM, IDeepCopyable<SetLayerStatusTaskDM>
	{
		#region Public properties

		/// <summary>
		/// Specifiy whether the file is to be saved after change.
		/// </summary>
		[field: GTXmlField("SaveStatus")]
		public bool SaveStatus { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// The specific part of cloning.
		/// </summary>
		public override void CloneFrom(object instance)
		{
			var clone = (SetLayerStatusTaskDM) instance;
			base.CloneFrom(clone);
			// Each tuple is cloned into a new collection, so editing the copy's layers never
			// changes the source task.
			Layers = new ObservableCollection<LayerStatusTuple>(clone.Layers.Select(n => n.Clone()));
			// A bool is copied by value, so this needs no deeper copy.
			SaveStatus = clone.SaveStatus;
		}

		/// <inheritdoc />
		public override AbsTaskNodeDM Clone()
		{
			var result = new SetLayerStatusTaskDM();
			result.CloneFrom(this);
			return result;
		}

		/// <summary>
		/// Make a copy of the task.
		/// </summary>
		SetLayerStatusTaskDM IDeepCopyable<SetLayerStatusTaskDM>.Clone()
		{
			return (SetLayerStatusTaskDM) Clone();
		}

		#region Comparing and Equality

		/// <summary>
		/// Is the same content.
		/// </summary>
		public bool Equals(SetLayerStatusTaskDM? other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;

			// SequenceEqual is order-sensitive, so the same layers in a different order make two
			// tasks unequal.
			return base.Equals(other)
			       && SaveStatus == other.SaveStatus
			       && Layers.SequenceEqual(other.Layers);
		}

		/// <summary>
		/// Comparer by content.
		/// </summary>
		public override bool Equals(object? obj)
		{
			return (ReferenceEquals(this, obj)) || (obj is SetLayerStatusTaskDM dm && Equals(dm));
		}

		#endregion

		/// <summary>
		/// String to display in Task List.
		/// </summary>
		public override string ToString()
		{
			// Example: two layers give their two tuple strings joined by ", " and then ", Save:
			// True" or ", Save: False".
			return $"{base.ToString()} - Set Layer statuses {string.Join(", ", Layers.Select(n => n.ToString()))}, Save: {SaveStatus}";
		}

		#endregion

		#region Fields

		#region Translators of Settings

		/// <summary>
		/// The default scope lists every model kind, so the task applies to all models unless
		/// narrowed.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

		#endregion

		#region Settings

		/// <summary>
		/// Layer names paired with status.
		/// </summary>
		[field: GTXmlField("Layers")]
		public ObservableCollection<LayerStatusTuple> Layers { get; set; } = new() { new() };

		#endregion

		#endregion
	}
}
