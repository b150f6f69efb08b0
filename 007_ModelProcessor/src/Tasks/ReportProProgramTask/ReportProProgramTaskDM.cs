/*
 * Holds the settings of a report task that selects Pro/PROGRAM lines by three regular-expression
 * values, serialized under the GTXmlField names. Clone creates a blank instance and fills it with
 * CloneFrom. CloneFrom copies the base part first and then takes each RegexValue through Clone.
 * Equals compares the base part and then the three patterns in turn.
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

namespace ModelProcessor.Tasks.ReportProProgramTask
{
    /// <summary>
    /// Report task that writes the Pro/PROGRAM lines of a model: the lines matching <see cref="MatchingLines"/>, within
    /// the block from <see cref="BlockStart"/> to <see cref="BlockEnd"/>.
    /// </summary>
    [GTXmlType("ReportProProgram")]
    [Categorized(Category.Report)]
    [TaskColor(TaskColor.Report)]
    [TaskViewModel(typeof(ReportProProgramTaskVM))]
    [TitleKey("Tasks_ReportProProgramTask_Title")]
    [DescriptionKey("Tasks_ReportProProgramTask_Description")]
    [TaskScope(Scope.Body)]
    public sealed class ReportProProgramTaskDM : AbsReportTaskDM, IDeepCopyable<ReportProProgramTaskDM>, IEquatable<ReportProProgramTaskDM>
    {
        /// <summary>
        /// Defaults to every solid model kind, each wrapped in a CreoModelTypes, so a new task
        /// applies to all solid models until the user narrows it.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            [.. CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v))];

        [field: GTXmlField("MatchingLines")]
        public RegexValue MatchingLines { get; set; } = new RegexValue();

        [field: GTXmlField("BlockStart")]
        public RegexValue BlockStart { get; set; } = new RegexValue();

        [field: GTXmlField("BlockEnd")]
        public RegexValue BlockEnd { get; set; } = new RegexValue();

        /// <summary>
        /// The cast throws InvalidCastException when instance is another task type, before anything
        /// is copied.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            var other = (ReportProProgramTaskDM)instance;
            base.CloneFrom(other);
            // Each pattern is taken through Clone instead of assigning the source's RegexValue
            // reference.
            MatchingLines = other.MatchingLines.Clone();
            BlockStart = other.BlockStart.Clone();
            BlockEnd = other.BlockEnd.Clone();
        }

        public override AbsTaskNodeDM Clone()
        {
            var clone = new ReportProProgramTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        ReportProProgramTaskDM IDeepCopyable<ReportProProgramTaskDM>.Clone() => (ReportProProgramTaskDM)Clone();

        public bool Equals(ReportProProgramTaskDM? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Null and the same instance are settled above; otherwise the base fields must match
            // before MatchingLines, BlockStart and BlockEnd are compared, stopping at the first
            // mismatch.
            return base.Equals(other)
                && MatchingLines.Equals(other.MatchingLines)
                && BlockStart.Equals(other.BlockStart)
                && BlockEnd.Equals(other.BlockEnd);
        }

        public override bool Equals(object? obj)
            => ReferenceEquals(this, obj) || (obj is ReportProProgramTaskDM dm && Equals(dm));

        public override string ToString()
            => $"{base.ToString()} - Report Pro/PROGRAM lines {MatchingLines} from {BlockStart} to {BlockEnd}";
    }
}
