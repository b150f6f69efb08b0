/*
 * Holds the settings of a task that edits a feature parameter: how to find it (the SearchBy
 * pattern and SearchIn), what type and value to give it, and the ChangeInGeneric and
 * ProcessAllInstances switches. The class attributes register it under the XML name
 * EditFeatureParameter and tie it to EditFeatureParameterTaskVM. Each property's backing field
 * carries a GTXmlField name for serialization. CloneFrom copies the base state first and then each
 * own setting, and Clone is built on it. Equals compares the same settings, so a new setting must
 * be added to CloneFrom, Equals and ToString together.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.EditParameterTask;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditFeatureParameterTask
{
	[GTXmlType("EditFeatureParameter")]
	[Categorized(Category.Parameter)]
	[TaskColor(TaskColor.Changing)]
	[TaskViewModel(typeof(EditFeatureParameterTaskVM))]
	[TitleKey("Tasks_EditFeatureParameterTask_Title")]
	[DescriptionKey("Tasks_EditFeatureParameterTask_Description")]
	[TaskScope(Scope.Body)]
	[HelpKey("mp_Task_EditFeatureParam")]
	[Since(2024, 10, 24)]
	public sealed class EditFeatureParameterTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<EditFeatureParameterTaskDM>, IEquatable<EditFeatureParameterTaskDM>
	{

		#region Constructors

		/// <summary>
		/// Casts the argument, so anything other than an EditFeatureParameterTaskDM throws
		/// InvalidCastException before any field is copied.
		/// </summary>
		public override void CloneFrom(Object instance)
		{
			var editParamTaskDm = (EditFeatureParameterTaskDM)instance;

			base.CloneFrom(editParamTaskDm);

			NewType = editParamTaskDm.NewType;
			SearchIn = editParamTaskDm.SearchIn;
			// Takes a RegexValue from Clone() instead of sharing the source's instance; the other
			// settings are assigned as they are.
			SearchBy = editParamTaskDm.SearchBy.Clone();
			ChangeInGeneric = editParamTaskDm.ChangeInGeneric;
			ProcessAllInstances = editParamTaskDm.ProcessAllInstances;
			NewValue = editParamTaskDm.NewValue;
		}

		public override AbsTaskNodeDM Clone()
		{
			var copy = new EditFeatureParameterTaskDM();
			copy.CloneFrom(this);
			return copy;
		}

		EditFeatureParameterTaskDM IDeepCopyable<EditFeatureParameterTaskDM>.Clone() => (EditFeatureParameterTaskDM)Clone();

		#endregion

		#region Equality members

		public bool Equals(EditFeatureParameterTaskDM other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Base state is compared first, and the short-circuit stops at the first setting that
			// differs.
			return base.Equals(other) 
				   && NewType.Equals(other.NewType) 
				   && SearchIn.Equals(other.SearchIn) 
				   && SearchBy.Equals(other.SearchBy) 
				   && ChangeInGeneric.Equals(other.ChangeInGeneric)
				   && ProcessAllInstances.Equals(other.ProcessAllInstances) 
				   && NewValue.Equals(other.NewValue);
		}

		public override bool Equals(Object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			return obj is EditFeatureParameterTaskDM other && Equals(other);
		}

		#endregion


		public override String ToString() => $"{base.ToString()} - Edit parameter by {SearchBy} \"{SearchIn}\" - Change type to {NewType} and value to {NewValue}, {ChangeInGeneric} {ProcessAllInstances}";


		[field: GTXmlField("CreoScope")]
		override internal ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new (CreoModelKindExtensions.AllCreoModelKinds()
			.Select(kind => new CreoModelTypes(kind)));


		[field: GTXmlField("NewType")]
		public ParameterType NewType { get; set; }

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
