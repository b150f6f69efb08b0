/*
 * Data model of the report definition task, adding two XML-saved flags on top of the shared report
 * definition model: whether to include the file name and whether to append to the file. The class
 * attributes register its view model type, category, color, scope and palette text keys. Clone
 * creates an empty instance and fills it through CloneFrom, which copies the base state first and
 * then the two flags; both interface Clone members forward to it. Equality compares the base part
 * and then both flags.
 */
using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

using System;

namespace ModelProcessor.Tasks.ReportDefinitionTask
{
	[GTXmlType("ReportDefinition")]
	[Categorized(Category.Report)]
	[TaskColor(TaskColor.Report)]
	[Tasks.Attributes.TaskViewModel(typeof(ReportDefinitionTaskVM))]
	[GTViewModelPalette.TitleKey("Tasks_ReportDefinitionTask_Title")]
	[GTViewModelPalette.DescriptionKey("Tasks_ReportDefinitionTask_Description")]
	[TaskScope(Scope.Resources)]
	[GTViewModelPalette.Attributes.HelpKey("mp_Task_ReportDefinition")]
	[GTViewModelPalette.Attributes.Since(2023, 7, 28)]
	public sealed class ReportDefinitionTaskDM : AbsReportDefinitionTaskDM, IDeepCopyable<ReportDefinitionTaskDM>, IEquatable<ReportDefinitionTaskDM>
	{
		#region Properties

		/// <summary>
		/// Report definition doesn't got any filter even though its base classes do
		/// </summary>
		public override bool HasFilter => false;

		/// <summary>
		/// Creates an exact copy of this object.
		/// </summary>
		/// <returns>The object this method creates.</returns>
		public override ReportDefinitionTaskDM Clone()
		{
			var clone = new ReportDefinitionTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		///<inheritdoc/>
		ReportDefinitionTaskDM IDeepCopyable<ReportDefinitionTaskDM>.Clone()
			=> Clone();

		///<inheritdoc/>
		object ICloneable.Clone()
			=> Clone();

		/// <summary>
		/// Saved under the XML name IncludeFilename, which differs from the property name.
		/// </summary>
		[field: GTXmlField("IncludeFilename")]
		public bool IncludeFileNameInReport { get; set; }

		/// <summary>
		/// Saved under the XML name AppendToFile.
		/// </summary>
		[field: GTXmlField("AppendToFile")]
		public bool Append { get; set; }

		#endregion Properties

		#region Cloning

		/// <summary>
		/// Clones all properties from another instance into this one.
		/// </summary>
		public override void CloneFrom(object instance)
		{
			// An instance of any other type throws an InvalidCastException here.
			ReportDefinitionTaskDM copyFrom = (ReportDefinitionTaskDM)instance;

			base.CloneFrom(copyFrom);

			this.Append = copyFrom.Append;
			this.IncludeFileNameInReport = copyFrom.IncludeFileNameInReport;
		}

		#endregion Cloning

		#region Equality

		public bool Equals(ReportDefinitionTaskDM other)
		{
			if(other == null) { return false; }

			// The same instance skips the base and field comparison.
			if(ReferenceEquals(this, other)) { return true; }

			return base.Equals(other)
				&& this.IncludeFileNameInReport == other.IncludeFileNameInReport
				&& this.Append == other.Append;
		}

		public override bool Equals(object obj)
		{
			if(ReferenceEquals(this, obj)) { return true; }

			// Null or another type leaves item null, so the method returns false.
			ReportDefinitionTaskDM item = obj as ReportDefinitionTaskDM;
			return item != null && Equals(item);
		}

		public override string ToString()
		{
			return $"{base.ToString()} - Report Definition {IncludeFileNameInReport} {Append}";
		}

		#endregion Equality
	}
}
