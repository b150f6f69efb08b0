using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetModelOptionsDtlTask
{
	/// <summary>
	/// Data of the Set Model Options Task.
	/// </summary>
	[GTXmlType("SetModelOptionsDtl")]
	[Categorized(Category.ModelProperties)]
	[TaskColorAttribute(TaskColor.Environment)]
	[TaskViewModel(typeof(SetModelOptionsDtlVM))]
	[TitleKey("Tasks_SetModelOptionsDtlTask_Title")]
	[DescriptionKey("Tasks_SetModelOptionsDtlTask_Description")]
	[TaskScope(Attributes.Scope.Body)]
	[HelpKey("mp_Task_SetModelOptions")]
	[Since(2024, 2, 20)]
	public sealed class SetModelOptionsDtlDM : AbsTaskDM, IDeepCopyable<SetModelOptionsDtlDM>
	{
		/// <summary>
		/// Construct a new instance of the task, scope is initialized by default to all because the task usually apply to all Models.
		/// </summary>
		public SetModelOptionsDtlDM()
		{
		}

		#region Methods

		/// <summary>
		/// The specific part of cloning.
		/// </summary>
		public override void CloneFrom(object instance)
		{
			// The cast throws InvalidCastException if instance is not a SetModelOptionsDtlDM, and
			// base.CloneFrom is never reached.
			var clone = ((SetModelOptionsDtlDM)instance);
			base.CloneFrom(clone);
			// DtlFile is a string, so assigning it is enough for an independent copy.
			DtlFile = clone.DtlFile;
		}

		/// <inheritdoc />
		public override AbsTaskNodeDM Clone()
		{
			// Clone builds a fresh instance and fills it through CloneFrom, so all copying rules
			// live in one place.
			var result = new SetModelOptionsDtlDM();
			result.CloneFrom(this);
			return result;
		}

		/// <summary>
		/// Make a copy of the task.
		/// </summary>
		SetModelOptionsDtlDM IDeepCopyable<SetModelOptionsDtlDM>.Clone()
		{
			return (SetModelOptionsDtlDM)Clone();
		}

		#region Comparing and Equality

		/// <summary>
		/// Is the same content.
		/// </summary>
		public bool Equals(SetModelOptionsDtlDM? other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;

			// DtlFile is initialised to an empty string and compared with string.Equals, so a null
			// DtlFile on this side would throw here.
			return base.Equals(other) && DtlFile.Equals(other.DtlFile);
		}

		/// <summary>
		/// Comparer by content.
		/// </summary>
		public override bool Equals(object? obj)
		{
			// Any object that is not a SetModelOptionsDtlDM, including null, compares unequal.
			return (ReferenceEquals(this, obj)) || (obj is SetModelOptionsDtlDM dm && Equals(dm));
		}

		#endregion

		/// <summary>
		/// String to display in Task List.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " - Set Model Options to " + DtlFile;
		}

		#endregion

		#region Fields

		#region Translators of Settings

		/// <summary>
		/// The default scope lists every model kind, so a new task applies to all models until the
		/// user narrows it.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

		#endregion

		#region Settings

		/// <summary>
		/// Option File to be loaded.
		/// </summary>
		[field: GTXmlField("DtlFile")]
		public string DtlFile { get; set; } = "";

		#endregion

		#endregion
	}
}
