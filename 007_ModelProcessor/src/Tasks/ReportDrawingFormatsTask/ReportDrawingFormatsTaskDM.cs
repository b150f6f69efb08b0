/*
 * Holds the settings of the Report drawing formats task as three boolean switches over the state
 * of AbsReportTaskDM, and its ValidForCreoModels attribute names only drawings. Clone, CloneFrom,
 * Equals and ToString all cover the inherited state first and then the switches, in the same
 * order.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Text;

namespace ModelProcessor.Tasks.ReportDrawingFormatsTask
{
    /// <summary>
    /// Data model for ReportDrawingFormatsTask ("Report drawing formats" task).
    /// </summary>
    [GTXmlType("ReportDrawingFormats")]
    [Categorized(Category.Report)]
    [TaskColor(TaskColor.Report)]
    [TaskViewModel(typeof(ReportDrawingFormatsTaskVM))]
    [TitleKey("Tasks_ReportDrawingFormatsTask_Title")]
    [DescriptionKey("Tasks_ReportDrawingFormatsTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 10, 14)]
    [ValidForCreoModels(CreoModelKind.Drawing)]
    [HelpKey("mp_Task_DrawingFormats")]
    public sealed class ReportDrawingFormatsTaskDM : AbsReportTaskDM,
                                               IDeepCopyable<ReportDrawingFormatsTaskDM>,
                                               IEquatable<ReportDrawingFormatsTaskDM>
    {
        [field: GTXmlField("ReportSheetNumber")]
        public bool ReportSheetNumber { get; set; } = true;

        [field: GTXmlField("ReportFormat")]
        public bool ReportFormat { get; set; } = true;

        /// <summary>
        /// Unlike the other two switches this one has no initializer, so a new instance starts with
        /// it false.
        /// </summary>
        [field: GTXmlField("ReportSize")]
        public bool ReportSize { get; set; }

        #region Overrides and Interface Implementations

        /// <summary>
        /// A non-matching instance makes the cast throw InvalidCastException; the base copy runs
        /// before the three switches.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            var dm = (ReportDrawingFormatsTaskDM)instance;
            base.CloneFrom(dm); // Don't forget "base"!!!
            ReportSheetNumber = dm.ReportSheetNumber;
            ReportFormat = dm.ReportFormat;
            ReportSize = dm.ReportSize;
        }

        /// <summary>
        /// The defaults of the new instance do not matter, since CloneFrom then overwrites every
        /// switch with the source's value.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            var dm = new ReportDrawingFormatsTaskDM();
            dm.CloneFrom(this);
            return dm;
        }

        // Strongly typed clone method.
        ReportDrawingFormatsTaskDM IDeepCopyable<ReportDrawingFormatsTaskDM>.Clone() => (ReportDrawingFormatsTaskDM)Clone();

        public bool Equals(ReportDrawingFormatsTaskDM other)
        {
            if (other is null) // Required on .NET Framework
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Inherited state is checked first, and the && chain returns false at the first switch
            // that differs.
            return base.Equals(other) &&
                   ReportSheetNumber.Equals(other.ReportSheetNumber) &&
                   ReportFormat.Equals(other.ReportFormat) &&
                   ReportSize.Equals(other.ReportSize);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            // Null or another type fails the pattern and yields false.
            return obj is ReportDrawingFormatsTaskDM dm && Equals(dm);
        }

        /// <summary>
        /// Lists the switches that are on, each with a trailing comma and space. With the defaults
        /// the text ends in 'Report Drawing Formats: ReportSheetNumber, ReportFormat, ' because
        /// ReportSize starts false.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{base.ToString()} - Report Drawing Formats: ");
            if (ReportSheetNumber)
                sb.Append("ReportSheetNumber, ");
            if (ReportFormat)
                sb.Append("ReportFormat, ");
            if (ReportSize)
                sb.Append("ReportSize, ");
            return sb.ToString();
        }
        #endregion
    }
}
