/*
 * Data model of the dependency report task: five XML-saved flags that choose what to report, plus
 * a scope collection of model kinds. Clone builds a new instance and fills it through CloneFrom,
 * which runs the base copy and then copies the five flags. Equality checks the base part first and
 * then each flag. ToString lists the name of every flag that is set to true.
 */
using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace ModelProcessor.Tasks.ReportDependenciesTask
{
	[GTXmlType("ReportDependencies")]
	[Categorized(Category.Report)]
	[TaskColor(TaskColor.Report)]
	[Tasks.Attributes.TaskViewModel(typeof(ReportDependenciesTaskVM))]
	[GTViewModelPalette.TitleKey("Tasks_ReportDependenciesTask_Title")]
	[GTViewModelPalette.DescriptionKey("Tasks_ReportDependenciesTask_Description")]
	[TaskScope(Scope.Body)]
	[GTViewModelPalette.Attributes.HelpKey("mp_ReportDepend")]
	[GTViewModelPalette.Attributes.Since(2024, 12, 5)]
	public sealed class ReportDependenciesTaskDM : AbsReportTaskDM, IDeepCopyable<ReportDependenciesTaskDM>, IEquatable<ReportDependenciesTaskDM>
	{
		#region Properties

		[field: GTXmlField("ReportAll")]
		public bool ReportAll { get; set; }

		[field: GTXmlField("ReportAllWithPath")]
		public bool ReportAllWithPath { get; set; }

		[field: GTXmlField("ReportOnlyPaths")]
		public bool ReportOnlyPaths { get; set; }

		[field: GTXmlField("ReportLayouts")]
		public bool ReportLayouts { get; set; }

		[field: GTXmlField("ReportMissing")]
		public bool ReportMissing { get; set; }

		/// <summary>
		/// Each new instance starts with its own collection, holding one entry per model kind from
		/// the extension's list of all kinds.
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
			// An instance of any other type throws an InvalidCastException.
			ReportDependenciesTaskDM copyFrom = (ReportDependenciesTaskDM)instance;
			
			base.CloneFrom(copyFrom);

			this.ReportAll = copyFrom.ReportAll;
			this.ReportAllWithPath = copyFrom.ReportAllWithPath;
			this.ReportOnlyPaths = copyFrom.ReportOnlyPaths;
			this.ReportLayouts = copyFrom.ReportLayouts;
			this.ReportMissing = copyFrom.ReportMissing;
		}

		/// <summary>
		/// Creates an exact copy of this object.
		/// </summary>
		public override AbsTaskNodeDM Clone()
		{
			// Copying lives only in CloneFrom, so a new flag must be added there to reach clones.
			var clone = new ReportDependenciesTaskDM();
			clone.CloneFrom(this);
			return clone;
		}

		/// <summary>
		/// The public Clone returns the base node type, so this cast restores the concrete type. It
		/// cannot fail, because Clone always builds this class.
		/// </summary>
		ReportDependenciesTaskDM IDeepCopyable<ReportDependenciesTaskDM>.Clone()
			=> (ReportDependenciesTaskDM)Clone();

		#endregion Cloning

		#region Equality

		public bool Equals(ReportDependenciesTaskDM other)
		{
			if(other == null) { return false; }

			if(ReferenceEquals(this, other)) { return true; }

			return base.Equals(other)
				&& this.ReportAll.Equals(other.ReportAll)
				&& this.ReportAllWithPath.Equals(other.ReportAllWithPath)
				&& this.ReportOnlyPaths.Equals(other.ReportOnlyPaths)
				&& this.ReportLayouts.Equals(other.ReportLayouts)
				&& this.ReportMissing.Equals(other.ReportMissing);
		}

		public override bool Equals(object obj)
		{
			// The same reference returns true at once; null or another type fails the cast and
			// gives false.
			if(Object.ReferenceEquals(this, obj)) { return true; }

			ReportDependenciesTaskDM item = obj as ReportDependenciesTaskDM;
			return item != null && Equals(item);
		}

		public override string ToString()
		{
			// Example: with ReportAll and ReportMissing on, the text ends in "Report Dependencies:
			// ReportAll, ReportMissing, ".
			var reportItems = new System.Text.StringBuilder();
			reportItems.Append($"{base.ToString()} - Report Dependencies: ");
			if(ReportAll) { reportItems.Append("ReportAll, "); }
			if(ReportAllWithPath) { reportItems.Append("ReportAllWithPath, "); }
			if(ReportOnlyPaths) { reportItems.Append("ReportOnlyPaths, "); }
			if(ReportLayouts) { reportItems.Append("ReportLayouts, "); }
			if(ReportMissing) { reportItems.Append("ReportMissing, "); }

			return reportItems.ToString();
		}

		#endregion Equality
	}
}
