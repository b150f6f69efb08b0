/*
 * Maps a model data report object onto nullable typed fields after the base constructor has run.
 * Each field is read by the base-class helper for its type: string, int, long, double, bool,
 * string list or matrix. Most JSON keys equal the property names through nameof, but two are named
 * differently on the C# side. ReportKind ties the type to Kind.ModelDataReport.
 */
#nullable enable

using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports
{
    public sealed class ModelDataReportEntry : ReportEntry
    {
        public ModelDataReportEntry(JsonElement fromJson) : base(fromJson)
        {
            ModelName = MaybeExpectStringValue(fromJson, nameof(ModelName));
            ModelNameWithoutGeneric = MaybeExpectStringValue(fromJson, nameof(ModelNameWithoutGeneric));
            FileVersion = MaybeExpectIntValue(fromJson, nameof(FileVersion));
            CommonName = MaybeExpectStringValue(fromJson, nameof(CommonName));
            ReportedFileName = MaybeExpectStringValue(fromJson, nameof(ReportedFileName));
            // The JSON keys here are "Path" and "Size", not the property names. Renaming these two
            // properties leaves the keys they are read from unchanged, while renaming any
            // nameof-keyed property changes its key.
            ReportedPath = MaybeExpectStringValue(fromJson, "Path");
            // Size is read as a long rather than an int, so values above int.MaxValue
            // (2,147,483,647) fit.
            ReportedSize = MaybeExpectLongValue(fromJson, "Size");
            Date = MaybeExpectStringValue(fromJson, nameof(Date));
            IsModified = MaybeExpectBoolValue(fromJson, nameof(IsModified));
            Accuracy = MaybeExpectStringValue(fromJson, nameof(Accuracy));
            Tolerance = MaybeExpectStringValue(fromJson, nameof(Tolerance));
            UnitSystem = MaybeExpectStringValue(fromJson, nameof(UnitSystem));
            GenericName = MaybeExpectStringValue(fromJson, nameof(GenericName));
            // Density is the only floating-point value here. Accuracy and Tolerance are held as
            // strings rather than numbers.
            Density = MaybeExpectDoubleValue(fromJson, nameof(Density));
            NumberOfFeatures = MaybeExpectIntValue(fromJson, nameof(NumberOfFeatures));
            FirstNFeatures = MaybeExpectStringListValue(fromJson, nameof(FirstNFeatures));
            FlexibleFeatures = MaybeExpectStringListValue(fromJson, nameof(FlexibleFeatures));
            CrossSections = MaybeExpectStringListValue(fromJson, nameof(CrossSections));
            Patterns = MaybeExpectStringListValue(fromJson, nameof(Patterns));
            SimplifiedRepresentations = MaybeExpectStringListValue(fromJson, nameof(SimplifiedRepresentations));
            RegenerationStatus = MaybeExpectStringValue(fromJson, nameof(RegenerationStatus));
            // The matrix is a list of rows, and each row is itself nullable, so either the whole
            // value or a single row may be null. Nothing here checks the row count or the row
            // length.
            CurrentViewTransformationMatrix = MaybeExpectMatrixValue(fromJson, nameof(CurrentViewTransformationMatrix));
        }

        public string? RegenerationStatus { get; set;}
        public IList<string>? SimplifiedRepresentations { get; set;}
        public IList<string>? Patterns { get; set;}
        public IList<string>? CrossSections { get; set;}
        public IList<string>? FlexibleFeatures { get; set;}
        public IList<string>? FirstNFeatures { get; set;}
        public IList<IList<double>?>? CurrentViewTransformationMatrix { get; set;}
        public int? NumberOfFeatures { get; set;}
        public double? Density { get; set;}
        public string? GenericName { get; set;}
        public string? UnitSystem { get; set;}
        public string? Tolerance { get; set;}
        public string? Accuracy { get; set;}
        public bool? IsModified { get; set;}
        public string? Date { get; set;}
        public long? ReportedSize { get; set;}
        public string? ReportedPath { get; set;}
        public string? ReportedFileName { get; set;}
        public string? CommonName { get; set;}
        public int? FileVersion { get; set;}
        public string? ModelNameWithoutGeneric { get; set;}
        public string? ModelName { get; set;}

        public override Kind ReportKind => Kind.ModelDataReport;
    }
}
