/*
 * Holds the settings of the Report drawing tables task: a list of RegexValueTriple table entries
 * plus eight boolean switches, over the state of AbsReportTaskDM. Only ReportTableCellContents is
 * on by default. CloneFrom copies the inherited state, rebuilds the table list from per-element
 * clones and copies each switch, and Clone runs it on a fresh instance. Equals compares the list
 * element by element in order and then the switches, and ToString lists the switches that are on,
 * followed by the table entries.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace ModelProcessor.Tasks.ReportDrawingTablesTask
{
    /// <summary>
    /// Data model for ReportDrawingTablesTask ("Report drawing tables" task).
    /// </summary>
    [GTXmlType("ReportDrawingTables")]
    [Categorized(Category.Report)]
    [TaskColor(TaskColor.Report)]
    [TaskViewModel(typeof(ReportDrawingTablesTaskVM))]
    [TitleKey("Tasks_ReportDrawingTablesTask_Title")]
    [DescriptionKey("Tasks_ReportDrawingTablesTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 9, 3)]
    [ValidForCreoModels(CreoModelKind.Drawing)]
    [HelpKey("mp_Task_ReportDrawingTables")]
    public sealed class ReportDrawingTablesTaskDM : AbsReportTaskDM,
                                               IDeepCopyable<ReportDrawingTablesTaskDM>,
                                               IEquatable<ReportDrawingTablesTaskDM>
    {
        /// <summary>
        /// Starts as an empty collection rather than null, so a new instance can be enumerated at
        /// once by Equals and ToString.
        /// </summary>
        [field: GTXmlField("Tables")]
        public ObservableCollection<RegexValueTriple> Tables { get; set; } =
            new ObservableCollection<RegexValueTriple>();

        [field: GTXmlField("ReportTableCellContents")]
        public bool ReportTableCellContents { get; set; } = true;

        /// <summary>
        /// This and the following switches have no initializer and so start false.
        /// </summary>
        [field: GTXmlField("ReportTablePosition")]
        public bool ReportTablePosition { get; set; }

        [field: GTXmlField("ReportFirstMatchingTableOnly")]
        public bool ReportFirstMatchingTableOnly { get; set; }

        [field: GTXmlField("ReportSheetNumber")]
        public bool ReportSheetNumber { get; set; }

        [field: GTXmlField("ReportTablePageCount")]
        public bool ReportTablePageCount { get; set; }

        [field: GTXmlField("ExpandParametersInTableCells")]
        public bool ExpandParametersInTableCells { get; set; }

        [field: GTXmlField("ReplaceDoubleQuotesByTwoSingleQuotes")]
        public bool ReplaceDoubleQuotesByTwoSingleQuotes { get; set; }

        [field: GTXmlField("RemoveAllLineBreaks")]
        public bool RemoveAllLineBreaks { get; set; }

        #region Overrides and Interface Implementations

        public override void CloneFrom(object instance)
        {
            var dm = (ReportDrawingTablesTaskDM)instance;
            base.CloneFrom(dm); // Don't forget "base"!!!
            // A new collection is built from each element's own Clone result, so adding, removing
            // or reordering rows in the copy leaves the source list as it was.
            Tables = new ObservableCollection<RegexValueTriple>(dm.Tables.Select(x => x.Clone()));
            ReportTableCellContents = dm.ReportTableCellContents;
            ReportTablePosition = dm.ReportTablePosition;
            ReportFirstMatchingTableOnly = dm.ReportFirstMatchingTableOnly;
            ReportSheetNumber = dm.ReportSheetNumber;
            ReportTablePageCount = dm.ReportTablePageCount;
            ExpandParametersInTableCells = dm.ExpandParametersInTableCells;
            ReplaceDoubleQuotesByTwoSingleQuotes = dm.ReplaceDoubleQuotesByTwoSingleQuotes;
            RemoveAllLineBreaks = dm.RemoveAllLineBreaks;
        }

        /// <summary>
        /// CloneFrom replaces the fresh instance's empty list and default switches.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            var dm = new ReportDrawingTablesTaskDM();
            dm.CloneFrom(this);
            return dm;
        }

        // Strongly typed clone method.
        ReportDrawingTablesTaskDM IDeepCopyable<ReportDrawingTablesTaskDM>.Clone() => (ReportDrawingTablesTaskDM)Clone();

        public bool Equals(ReportDrawingTablesTaskDM other)
        {
            if (other is null) // Required on .NET Framework
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return base.Equals(other) &&
                   Tables.SequenceEqual(other.Tables) &&
                   ReportTableCellContents.Equals(other.ReportTableCellContents) &&
                   ReportTablePosition.Equals(other.ReportTablePosition) &&
                   ReportFirstMatchingTableOnly.Equals(other.ReportFirstMatchingTableOnly) &&
                   ReportSheetNumber.Equals(other.ReportSheetNumber) &&
                   ReportTablePageCount.Equals(other.ReportTablePageCount) &&
                   ExpandParametersInTableCells.Equals(other.ExpandParametersInTableCells) &&
                   ReplaceDoubleQuotesByTwoSingleQuotes.Equals(other.ReplaceDoubleQuotesByTwoSingleQuotes) &&
                   RemoveAllLineBreaks.Equals(other.RemoveAllLineBreaks);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            // Null or any other type fails the pattern and returns false.
            return obj is ReportDrawingTablesTaskDM dm && Equals(dm);
        }

        /// <summary>
        /// Switch names come first, each followed by a comma and space, and the table list is
        /// always appended, even when it is empty. With the defaults and no tables the text ends in
        /// 'Report Drawing Tables: ReportTableCellContents, Tables: []'.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{base.ToString()} - Report Drawing Tables: ");
            if (ReportTableCellContents)
                sb.Append("ReportTableCellContents, ");
            if (ReportTablePosition)
                sb.Append("ReportTablePosition, ");
            if (ReportFirstMatchingTableOnly)
                sb.Append("ReportFirstMatchingTableOnly, ");
            if (ReportSheetNumber)
                sb.Append("ReportSheetNumber, ");
            if (ReportTablePageCount)
                sb.Append("ReportTablePageCount, ");
            if (ExpandParametersInTableCells)
                sb.Append("ExpandParametersInTableCells, ");
            if (ReplaceDoubleQuotesByTwoSingleQuotes)
                sb.Append("ReplaceDoubleQuotesByTwoSingleQuotes, ");
            if (RemoveAllLineBreaks)
                sb.Append("RemoveAllLineBreaks, ");
            // Entries use each triple's ToString and are joined with a comma and space inside
            // brackets, so two entries a and b give 'Tables: [a, b]'.
            sb.Append($"Tables: [{string.Join(", ", Tables.Select(x => x.ToString()))}]");
            return sb.ToString();
        }
        #endregion
    }
}
