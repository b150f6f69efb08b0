/*
 * Holds the settings of a report on part materials, namely the output medium and two flags
 * choosing current and all materials, and supports copying and comparing them. CloneFrom lets
 * AbsReportTaskDM copy its part and then assigns the three fields, and Clone fills a new empty
 * instance through it. Equals checks null and reference identity, then the base part, then each
 * field.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Enums;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.ReportMaterialsTask
{
    /// <summary>
    /// Report task that writes the current material and/or all materials of a part.
    /// </summary>
    [GTXmlType("ReportMaterials")]
    [Categorized(Category.Report)]
    [TaskColor(TaskColor.Report)]
    [TaskViewModel(typeof(ReportMaterialsTaskVM))]
    [TitleKey("Tasks_ReportMaterialsTask_Title")]
    [DescriptionKey("Tasks_ReportMaterialsTask_Description")]
    [TaskScope(Scope.Body)]
    public sealed class ReportMaterialsTaskDM : AbsReportTaskDM, IDeepCopyable<ReportMaterialsTaskDM>, IEquatable<ReportMaterialsTaskDM>
    {
        /// <summary>
        /// Materials belong to parts, so the default scope is parts only.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new CreoModelTypes(CreoModelKind.Part)];

        /// <summary>
        /// Not initialised, so a new task starts with the default value of MPMedium.
        /// </summary>
        [field: GTXmlField("Medium")]
        public MPMedium Medium { get; set; }

        /// <summary>
        /// The two flags are separate Booleans, so any combination of them can be stored, and both
        /// start false.
        /// </summary>
        [field: GTXmlField("IsReportCurrentMaterialsActive")]
        public bool IsReportCurrentMaterialsActive { get; set; }

        [field: GTXmlField("IsReportAllMaterialsActive")]
        public bool IsReportAllMaterialsActive { get; set; }

        public override void CloneFrom(object instance)
        {
            // Throws InvalidCastException when instance is of another type.
            var other = (ReportMaterialsTaskDM)instance;
            base.CloneFrom(other);
            Medium = other.Medium;
            IsReportCurrentMaterialsActive = other.IsReportCurrentMaterialsActive;
            IsReportAllMaterialsActive = other.IsReportAllMaterialsActive;
        }

        public override AbsTaskNodeDM Clone()
        {
            var clone = new ReportMaterialsTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        ReportMaterialsTaskDM IDeepCopyable<ReportMaterialsTaskDM>.Clone() => (ReportMaterialsTaskDM)Clone();

        public bool Equals(ReportMaterialsTaskDM? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other)
                && Medium == other.Medium
                && IsReportCurrentMaterialsActive == other.IsReportCurrentMaterialsActive
                && IsReportAllMaterialsActive == other.IsReportAllMaterialsActive;
        }

        public override bool Equals(object? obj)
            => ReferenceEquals(this, obj) || (obj is ReportMaterialsTaskDM dm && Equals(dm));

        /// <summary>
        /// For example, with only the current flag set, the text contains "(current: True, all:
        /// False, to " followed by the text of Medium.
        /// </summary>
        public override string ToString()
            => $"{base.ToString()} - Report Materials (current: {IsReportCurrentMaterialsActive}, all: {IsReportAllMaterialsActive}, to {Medium})";
    }
}
