/*
 * Holds the settings of a report on combined views and supports copying and comparing them.
 * CloneFrom lets AbsReportTaskDM copy its part before copying ReportNames. Clone creates an empty
 * instance and fills it through CloneFrom, and the typed IDeepCopyable clone casts that result.
 * Equals compares the base part first and then ReportNames.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ReportCombinedViewsTask
{
    /// <summary>
    /// Report task that writes the combined views (combined states) of a model.
    /// </summary>
    [GTXmlType("ReportCombinedViews")]
    [Categorized(Category.Report)]
    [TaskColor(TaskColor.Report)]
    [TaskViewModel(typeof(ReportCombinedViewsTaskVM))]
    [TitleKey("Tasks_ReportCombinedViewsTask_Title")]
    [DescriptionKey("Tasks_ReportCombinedViewsTask_Description")]
    [TaskScope(Scope.Body)]
    public sealed class ReportCombinedViewsTaskDM : AbsReportTaskDM, IDeepCopyable<ReportCombinedViewsTaskDM>, IEquatable<ReportCombinedViewsTaskDM>
    {
        /// <summary>
        /// By default every kind from AllSolidCreoModelKinds is in scope, each wrapped in a new
        /// CreoModelTypes by the collection expression.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            [.. CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v))];

        /// <summary>
        /// Whether the names of the combined views are reported.
        /// </summary>
        [field: GTXmlField("ReportNames")]
        public bool ReportNames { get; set; }

        public override void CloneFrom(object instance)
        {
            // Throws InvalidCastException if instance is not a ReportCombinedViewsTaskDM.
            var other = (ReportCombinedViewsTaskDM)instance;
            base.CloneFrom(other);
            ReportNames = other.ReportNames;
        }

        public override AbsTaskNodeDM Clone()
        {
            var clone = new ReportCombinedViewsTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        ReportCombinedViewsTaskDM IDeepCopyable<ReportCombinedViewsTaskDM>.Clone() => (ReportCombinedViewsTaskDM)Clone();

        public bool Equals(ReportCombinedViewsTaskDM? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && ReportNames == other.ReportNames;
        }

        /// <summary>
        /// Null or another type gives false; a matching type defers to the typed Equals.
        /// </summary>
        public override bool Equals(object? obj)
            => ReferenceEquals(this, obj) || (obj is ReportCombinedViewsTaskDM dm && Equals(dm));

        /// <summary>
        /// With ReportNames set, the text ends in " - Report Combined Views (names: True)".
        /// </summary>
        public override string ToString() => $"{base.ToString()} - Report Combined Views (names: {ReportNames})";
    }
}
