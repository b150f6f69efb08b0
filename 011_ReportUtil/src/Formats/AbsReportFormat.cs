using System;
using System.Collections.Generic;
using ReportUtil.Reports;
using static ReportUtil.Reports.ReportEntry;

namespace ReportUtil.Formats;

/// <summary>
///     Abstract class that provides functionality for adding Report Data to a report file
/// </summary>
public abstract class AbsReportFormat {
    /// <summary>
    ///     Will be set if an entry is added to the report.
    ///     It is used to ensure that the following reports will also have the same filename.
    /// </summary>
    private        string? _latestFileName;

    /// <summary>
    ///     Will be set if an entry is added to the report.
    ///     It is used to ensure that the following reports will also have the same kind of report definition.
    /// </summary>
    private string? _latestReportDefinition;

    /// <summary>
    ///     Will be true if the file should be appended.
    /// </summary>
    public bool Append { get; set; }

    /// <summary>
    ///     Will add the filename to the given report
    /// </summary>
    public bool IncludeFileNameInReport { get; set; }

    /// <summary>
    ///     Method used to actually append entries to this report Format
    /// </summary>
    /// <param name="entries">the Entries to add to the final output</param>
    /// <exception cref="InvalidReportEntryException">Exception will be thrown if the entry file names don't match.</exception>
    public virtual void AppendReportEntries(IEnumerable<ReportEntry> entries) {
        // Entries are checked and dispatched one at a time, so if a later entry fails a check, the
        // earlier ones in the same call have already been handed to their handlers and stay in the
        // report.
        foreach (var entry in entries) {
            // The first entry ever appended fixes the file name and report definition for this
            // instance; the fields are never reset here, so later calls are checked against that
            // first entry too.
            _latestFileName          ??= entry.FileName;
            _latestReportDefinition  ??= entry.ReportDefinition;

            // Comparison is ordinal, so names that differ only in case or culture-specific form
            // count as different files.
            if (!_latestFileName.Equals(entry.FileName, StringComparison.Ordinal)) {
                throw new InvalidReportEntryException($"The report entry {entry} had a wrong file name {entry.FileName} - Expected: {_latestFileName}. " +
                                                      "Please make sure to only append report entries with the correct file name!");
            }

            // One output file holds a single report definition; mixing definitions throws rather
            // than merging them.
            if (!_latestReportDefinition.Equals(entry.ReportDefinition, StringComparison.Ordinal)) {
                throw new InvalidReportEntryException($"The report entry {entry} had a wrong report definition {entry.ReportDefinition} - Expected: {_latestReportDefinition}. " +
                                                      "Generating a single file out of different report definitions is unsupported at the moment!");
            }

            // ReportKind decides the cast, so an entry whose kind does not match its runtime type
            // throws InvalidCastException instead of reaching a handler.
            switch (entry.ReportKind) {
                case Kind.ParameterReport:
                    AppendParameterReportEntry((ParameterReportEntry) entry);
                    break;
                case Kind.ModelDataReport:
                    AppendModelDataReportEntry((ModelDataReportEntry) entry);
                    break;
                case Kind.DrawingDataReport:
                    AppendDrawingDataReportEntry((DrawingDataReportEntry) entry);
                    break;
                case Kind.RelationsReport:
                    AppendRelationsReportEntry((RelationsReportEntry) entry);
                    break;
                case Kind.UniversalReport:
                    AppendUniversalReportEntry((UniversalReportEntry) entry);
                    break;
                // Mock entries go to AppendTestReport, so every subclass has to implement it as
                // well.
                case Kind.MockReport:
                    AppendTestReport((MockReportEntry) entry);
                    break;
                case Kind.MaterialsReport:
                    AppendReportMaterialsEntry((MaterialsReportEntry) entry);
                    break;
                case Kind.DependenciesReport:
                    AppendReportDependenciesEntry((DependenciesReportEntry) entry);
                    break;
                case Kind.FeaturesReport:
                    AppendReportFeaturesEntry((FeaturesReportEntry) entry);
                    break;
                case Kind.CombinedStatesReport:
                    AppendCombinedStatesReportEntry((CombinedStatesReportEntry) entry);
                    break;
                case Kind.LayersReport:
                    AppendLayersReportEntry((LayersReportEntry) entry);
                    break;
                case Kind.GeometryPropertiesReport:
                    AppendGeometryPropertiesReportEntry((GeometryPropertiesEntry) entry);
                    break;
                case Kind.FamilyTableReport:
                    AppendFamilyTableReportEntry((FamilyTableReportEntry) entry);
                    break;
                case Kind.ProProgramReport:
                    AppendProProgramReportEntry((ProProgramReportEntry) entry);
                    break;
                case Kind.BomBalloonReport:
                    AppendBomBalloonsReportEntry((ReportBomBalloonsEntry) entry);
                    break;
                case Kind.DimensionsReport:
                    AppendDimensionsReportEntry((DimensionsReportEntry) entry);
                    break;
                case Kind.AnnotationsReport:
                    AppendAnnotationsReportEntry((AnnotationsReportEntry) entry);
                    break;
                case Kind.DrawingFormatsReport:
                    AppendDrawingFormatsReportEntry((DrawingFormatsReportEntry) entry);
                    break;
                case Kind.DrawingTablesReport:
                    AppendDrawingTablesReportEntry((DrawingTablesReportEntry) entry);
                    break;
                case Kind.FeaturePositionsReport:
                    AppendFeaturePositionsReportEntry((FeaturePositionsReportEntry) entry);
                    break;
                // A kind not listed here throws, so adding a new Kind needs a new case and a new
                // abstract handler.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    ///     Method used to load data from a file and convert it to the relevant report format.
    /// </summary>
    /// <param name="filename">File to load for finalizing the report process.</param>
    public abstract void LoadFromPreviousFile(string filename);

    /// <summary>
    ///     Saves the current report to the given file
    /// </summary>
    /// <param name="filename">File to save into. File ending should match the Report Format being created.</param>
    public abstract void SaveToFile(string filename);

    /// <summary>
    /// Each handler gets one entry that has already passed the file name and definition checks, in
    /// the order the caller supplied.
    /// </summary>
    protected abstract void AppendParameterReportEntry(ParameterReportEntry                  entry);
    protected abstract void AppendModelDataReportEntry(ModelDataReportEntry                  entry);
    protected abstract void AppendDrawingDataReportEntry(DrawingDataReportEntry              entry);
    protected abstract void AppendRelationsReportEntry(RelationsReportEntry                  entry);
    protected abstract void AppendUniversalReportEntry(UniversalReportEntry                  entry);
    protected abstract void AppendTestReport(MockReportEntry                                 entry);
    protected abstract void AppendReportMaterialsEntry(MaterialsReportEntry                  entry);
    protected abstract void AppendReportFeaturesEntry(FeaturesReportEntry                    entry);
    protected abstract void AppendReportDependenciesEntry(DependenciesReportEntry            entry);
    protected abstract void AppendCombinedStatesReportEntry(CombinedStatesReportEntry        entry);
    protected abstract void AppendBomBalloonsReportEntry(ReportBomBalloonsEntry              entry);
    protected abstract void AppendLayersReportEntry(LayersReportEntry                        entry);
    protected abstract void AppendGeometryPropertiesReportEntry(GeometryPropertiesEntry      entry);
    protected abstract void AppendFamilyTableReportEntry(FamilyTableReportEntry              entry);
    protected abstract void AppendProProgramReportEntry(ProProgramReportEntry                entry);
    protected abstract void AppendDimensionsReportEntry(DimensionsReportEntry                entry);
    protected abstract void AppendAnnotationsReportEntry(AnnotationsReportEntry              entry);
    protected abstract void AppendDrawingFormatsReportEntry(DrawingFormatsReportEntry        entry);
    protected abstract void AppendDrawingTablesReportEntry(DrawingTablesReportEntry          entry);
    protected abstract void AppendFeaturePositionsReportEntry(FeaturePositionsReportEntry    entry);

    /// <summary>
    ///     Exception thrown when a report entry is tried to be appended to a format in which it can't be done.
    /// </summary>
    public class InvalidReportEntryException : NotSupportedException {
        public InvalidReportEntryException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Passes an empty message and no inner exception through to the two-argument constructor.
        /// </summary>
        public InvalidReportEntryException() : this("", null) { }
        public InvalidReportEntryException(string message) : this(message, null) { }
    }
}
