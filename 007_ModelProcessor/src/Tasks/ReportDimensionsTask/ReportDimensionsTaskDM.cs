/*
 * Data model of the dimension report task: eight XML-saved flags that pick which dimension details
 * appear, a name filter pattern, and a scope collection of model kinds. Clone makes a new instance
 * and fills it through CloneFrom, which copies the base, then the flags, then a separate copy of
 * the filter. Equality compares the base and then every flag and the filter in turn. ToString
 * lists the flags that are set, followed by the filter.
 */
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace ModelProcessor.Tasks.ReportDimensionsTask
{
	[GTXmlType("ReportDimensions")]
	[Categorized(Category.Report)]
	[TaskColor(TaskColor.Report)]
	[Tasks.Attributes.TaskViewModel(typeof(ReportDimensionsTaskVM))]
	[GTViewModelPalette.TitleKey("Tasks_ReportDimensionsTask_Title")]
	[GTViewModelPalette.DescriptionKey("Tasks_ReportDimensionsTask_Description")]
	[TaskScope(Scope.Body)]
	[GTViewModelPalette.Attributes.Since(2026, 8, 13)]
	public sealed class ReportDimensionsTaskDM : AbsReportTaskDM, IDeepCopyable<ReportDimensionsTaskDM>, IEquatable<ReportDimensionsTaskDM>
	{
		#region Properties

		/// <summary>
		/// The only flag on by default, so a new task reports names unless this is turned off.
		/// </summary>
		[field: GTXmlField("ReportNames")]
		public bool ReportNames { get; set; } = true;

		[field: GTXmlField("ReportType")]
		public bool ReportType { get; set; }

		[field: GTXmlField("ReportNominalValues")]
		public bool ReportNominalValues { get; set; }

		[field: GTXmlField("ReportDisplayedValues")]
		public bool ReportDisplayedValues { get; set; }

		[field: GTXmlField("ReportIsBasic")]
		public bool ReportIsBasic { get; set; }

		[field: GTXmlField("ReportIsInspection")]
		public bool ReportIsInspection { get; set; }

		[field: GTXmlField("ReportTolerance")]
		public bool ReportTolerance { get; set; }

		[field: GTXmlField("OnlyReportNamedDimensions")]
		public bool OnlyReportNamedDimensions { get; set; }

		/// <summary>
		/// Starts as a fresh value rather than null, because CloneFrom, Equals and ToString use it
		/// without null checks.
		/// </summary>
		[field: GTXmlField("FilterDimensionName")]
		public RegexValue FilterDimensionName { get; set; } = new RegexValue();

		/// <summary>
		/// Each instance gets its own collection, with one entry per model kind from the list of
		/// all kinds.
		/// </summary>
		[field: GTXmlField("CreoScope")]
		internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
		= new ObservableCollection<CreoModelTypes>(
			CreoModelKindExtensions.AllCreoModelKinds()
				.Select(v => new CreoModelTypes(v)));

		#endregion Properties

		#region Cloning

		/// <summary>
		/// Clones all properties from another instance into this one.
		/// </summary>
		public override void CloneFrom(object instance)
		{
			ReportDimensionsTaskDM copyFrom = (ReportDimensionsTaskDM)instance;
		
			base.CloneFrom(copyFrom);

			this.ReportNames = copyFrom.ReportNames;
			this.ReportType = copyFrom.ReportType;
			this.ReportNominalValues = copyFrom.ReportNominalValues;
			this.ReportDisplayedValues = copyFrom.ReportDisplayedValues;
			this.ReportIsBasic = copyFrom.ReportIsBasic;
			this.ReportIsInspection = copyFrom.ReportIsInspection;
			this.ReportTolerance = copyFrom.ReportTolerance;
			this.OnlyReportNamedDimensions = copyFrom.OnlyReportNamedDimensions;
			// Copied through its own Clone, so the new model gets its own filter object instead of
			// sharing the source's.
			this.FilterDimensionName = copyFrom.FilterDimensionName.Clone();
		}

		/// <summary>
		/// Creates an exact copy of this object.
		/// </summary>
		public override AbsTaskNodeDM Clone()
		{
			// New fields must be added in CloneFrom to reach clones.
			var clone = new ReportDimensionsTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		/// <summary>
		/// The cast cannot fail, since Clone always builds this class.
		/// </summary>
		ReportDimensionsTaskDM IDeepCopyable<ReportDimensionsTaskDM>.Clone()
			=> (ReportDimensionsTaskDM)Clone();

		#endregion Cloning

		#region Equality

		public bool Equals(ReportDimensionsTaskDM other)
		{
			if(other == null) { return false; }

			if(ReferenceEquals(this, other)) { return true; }

			// The && chain stops at the first mismatch; the filter is compared with RegexValue's
			// own Equals.
			return base.Equals(other)
				&& this.ReportNames.Equals(other.ReportNames)
				&& this.ReportType.Equals(other.ReportType)
				&& this.ReportNominalValues.Equals(other.ReportNominalValues)
				&& this.ReportDisplayedValues.Equals(other.ReportDisplayedValues)
				&& this.ReportIsBasic.Equals(other.ReportIsBasic)
				&& this.ReportIsInspection.Equals(other.ReportIsInspection)
				&& this.ReportTolerance.Equals(other.ReportTolerance)
				&& this.OnlyReportNamedDimensions.Equals(other.OnlyReportNamedDimensions)
				&& this.FilterDimensionName.Equals(other.FilterDimensionName);
		}

		public override bool Equals(object obj)
		{
			if(Object.ReferenceEquals(this, obj)) { return true; }

			ReportDimensionsTaskDM item = obj as ReportDimensionsTaskDM;
			return item != null && Equals(item);
		}

		public override string ToString()
		{
			// Example: the default flags with filter F give "<base> - Report Dimensions:
			// ReportNames,  (Name: F)", where F is the filter's ToString text.
			var reportItems = new System.Text.StringBuilder();
			reportItems.Append($"{base.ToString()} - Report Dimensions: ");
			if(ReportNames) { reportItems.Append("ReportNames, "); }
			if(ReportType) { reportItems.Append("ReportType, "); }
			if(ReportNominalValues) { reportItems.Append("ReportNominalValues, "); }
			if(ReportDisplayedValues) { reportItems.Append("ReportDisplayedValues, "); }
			if(ReportIsBasic) { reportItems.Append("ReportIsBasic, "); }
			if(ReportIsInspection) { reportItems.Append("ReportIsInspection, "); }
			if(ReportTolerance) { reportItems.Append("ReportTolerance, "); }
			if(OnlyReportNamedDimensions) { reportItems.Append("OnlyReportNamedDimensions, "); }
			reportItems.Append($" (Name: {this.FilterDimensionName})");

			return reportItems.ToString();
		}

		#endregion Equality
	}
}
