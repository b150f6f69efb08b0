/*
 * Defines a report task whose only setting of its own is its default scope. Neither CloneFrom nor
 * the compared state is extended here, so copying and equality rest on AbsReportTaskDM. Clone
 * builds an empty instance and fills it through the inherited CloneFrom, and the typed
 * IDeepCopyable clone casts that result.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.ReportBomBalloonsTask
{
    /// <summary>
    /// Report task that writes the BOM balloons of a drawing (sheet, index, position and envelope of each balloon).
    /// </summary>
    [GTXmlType("ReportBomBalloons")]
    [Categorized(Category.Report)]
    [TaskColor(TaskColor.Report)]
    [TaskViewModel(typeof(ReportBomBalloonsTaskVM))]
    [TitleKey("Tasks_ReportBomBalloonsTask_Title")]
    [DescriptionKey("Tasks_ReportBomBalloonsTask_Description")]
    [TaskScope(Scope.Body)]
    public sealed class ReportBomBalloonsTaskDM : AbsReportTaskDM, IDeepCopyable<ReportBomBalloonsTaskDM>, IEquatable<ReportBomBalloonsTaskDM>
    {
        /// <summary>
        /// Balloons exist only on drawings.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new CreoModelTypes(CreoModelKind.Drawing)];

        public override AbsTaskNodeDM Clone()
        {
            var clone = new ReportBomBalloonsTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        ReportBomBalloonsTaskDM IDeepCopyable<ReportBomBalloonsTaskDM>.Clone() => (ReportBomBalloonsTaskDM)Clone();

        /// <summary>
        /// Null gives false and the same reference gives true. Otherwise equality rests entirely on
        /// base.Equals, as the class adds no compared field.
        /// </summary>
        public bool Equals(ReportBomBalloonsTaskDM? other)
            => other is not null && (ReferenceEquals(this, other) || base.Equals(other));

        public override bool Equals(object? obj)
            => ReferenceEquals(this, obj) || (obj is ReportBomBalloonsTaskDM dm && Equals(dm));

        /// <summary>
        /// Appends a fixed label to the base text.
        /// </summary>
        public override string ToString() => base.ToString() + " - Report BOM Balloons";
    }
}
