/*
 * Holds the settings of the Report annotations task as five boolean switches on top of the state
 * kept by AbsReportTaskDM, and all five start true. Clone builds a fresh instance and fills it
 * through CloneFrom, which copies the inherited state first and then each switch. Equals compares
 * the same state in the same order, and ToString lists the switches that are on.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Linq;
using System.Text;

namespace ModelProcessor.Tasks.ReportAnnotationsTask
{
    /// <summary>
    /// Data model for ReportAnnotationsTask ("Report annotations" task).
    /// </summary>
    [GTXmlType("ReportAnnotations")]
    [Categorized(Category.Report)]
    [TaskColor(TaskColor.Report)]
    [TaskViewModel(typeof(ReportAnnotationsTaskVM))]
    [TitleKey("Tasks_ReportAnnotationsTask_Title")]
    [DescriptionKey("Tasks_ReportAnnotationsTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 10, 14)]
    [ValidForCreoModels(CreoModelKind.Drawing, CreoModelKind.Part, CreoModelKind.Assembly)]
    [HelpKey("mp_Task_ReportAnnotations")]
    public sealed class ReportAnnotationsTaskDM : AbsReportTaskDM,
                                               IDeepCopyable<ReportAnnotationsTaskDM>,
                                               IEquatable<ReportAnnotationsTaskDM>
    {
        /// <summary>
        /// The field: target puts GTXmlField on the auto-property's backing field rather than on
        /// the property itself, and each of the five switches repeats this pattern with its own XML
        /// name.
        /// </summary>
        [field: GTXmlField("ReportAnnotationId")]
        public bool ReportAnnotationId { get; set; } = true;

        [field: GTXmlField("ReportAnnotationName")]
        public bool ReportAnnotationName { get; set; } = true;

        [field: GTXmlField("ReportAnnotationValue")]
        public bool ReportAnnotationValue { get; set; } = true;

        [field: GTXmlField("ReportAnnotationType")]
        public bool ReportAnnotationType { get; set; } = true;

        [field: GTXmlField("IncludeTextFormats")]
        public bool IncludeTextFormats { get; set; } = true;

        #region Overrides and Interface Implementations

        /// <summary>
        /// The argument is cast straight to this type, so passing any other task model throws
        /// InvalidCastException; the inherited state is copied before the five switches.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            var dm = (ReportAnnotationsTaskDM)instance;
            base.CloneFrom(dm); // Don't forget "base"!!!
            ReportAnnotationId = dm.ReportAnnotationId;
            ReportAnnotationName = dm.ReportAnnotationName;
            ReportAnnotationValue = dm.ReportAnnotationValue;
            ReportAnnotationType = dm.ReportAnnotationType;
            IncludeTextFormats = dm.IncludeTextFormats;
        }

        /// <summary>
        /// The new instance starts with every switch true, but CloneFrom overwrites all five, so
        /// the copy mirrors the source: a source with ReportAnnotationValue false yields a copy
        /// with it false.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            var dm = new ReportAnnotationsTaskDM();
            dm.CloneFrom(this);
            return dm;
        }

        // Strongly typed clone method.
        ReportAnnotationsTaskDM IDeepCopyable<ReportAnnotationsTaskDM>.Clone() => (ReportAnnotationsTaskDM)Clone();

        /// <summary>
        /// Inherited state is checked first through base.Equals, and the &amp;&amp; chain stops at
        /// the first switch that differs.
        /// </summary>
        public bool Equals(ReportAnnotationsTaskDM other)
        {
            if (other is null) // Required on .NET Framework
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return base.Equals(other) &&
                   ReportAnnotationId.Equals(other.ReportAnnotationId) &&
                   ReportAnnotationName.Equals(other.ReportAnnotationName) &&
                   ReportAnnotationValue.Equals(other.ReportAnnotationValue) &&
                   ReportAnnotationType.Equals(other.ReportAnnotationType) &&
                   IncludeTextFormats.Equals(other.IncludeTextFormats);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            // A null or an object of another type fails the pattern and gives false, while a
            // matching type goes on to the typed Equals.
            return obj is ReportAnnotationsTaskDM dm && Equals(dm);
        }

        /// <summary>
        /// Appends a name for each switch that is on, in declaration order, each followed by a
        /// comma and space. With only ReportAnnotationId and IncludeTextFormats on, the text ends
        /// in 'Report Annotations: ReportAnnotationId, IncludeTextFormats, ', and with none on it
        /// ends right after the colon and space.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{base.ToString()} - Report Annotations: ");
            if (ReportAnnotationId)
                sb.Append("ReportAnnotationId, ");
            if (ReportAnnotationName)
                sb.Append("ReportAnnotationName, ");
            if (ReportAnnotationValue)
                sb.Append("ReportAnnotationValue, ");
            if (ReportAnnotationType)
                sb.Append("ReportAnnotationType, ");
            if (IncludeTextFormats)
                sb.Append("IncludeTextFormats, ");
            return sb.ToString();
        }
        #endregion
    }
}
