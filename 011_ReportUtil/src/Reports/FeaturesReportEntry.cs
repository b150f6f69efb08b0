/*
 * Holds one feature report entry read from a JSON element. After the base constructor, it reads
 * the model name, the lists of feature names, ids and types, a single feature id, a match count
 * and several feature parameter strings. ReportKind tags the entry as Kind.FeaturesReport.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports;

/// <summary>
/// Stores all data for a feature report
/// </summary>
public sealed class FeaturesReportEntry : ReportEntry
{
    public FeaturesReportEntry(JsonElement fromJson) : base(fromJson)
    {
        this.ModelName = MaybeExpectStringValue(fromJson, "ModelName");
        this.FeatureName = MaybeExpectStringListValue(fromJson, "FeatureName");
        // FeatureIds is read from the key "FeatureIDs", while FeatureID on a later line reads the
        // separate key "FeatureID". The two keys differ in their final letters, and one holds a
        // list while the other holds a single string.
        this.FeatureIds = MaybeExpectStringListValue(fromJson, "FeatureIDs");
        this.FeatureType = MaybeExpectStringListValue(fromJson, "FeatureType");
        this.FeatureID = MaybeExpectStringValue(fromJson, "FeatureID");
        // The match count is read as an int, not as a string.
        this.NumberOfMatchingFeatures = MaybeExpectIntValue(fromJson, "NumberOfMatchingFeatures");
        this.FeatureParameterName = MaybeExpectStringValue(fromJson, "FeatureParameterName");
        this.FeatureParameterNameFeature = MaybeExpectStringValue(fromJson, "FeatureParameterNameFeature");
        this.FeatureParameterValue = MaybeExpectStringValue(fromJson, "FeatureParameterValue");
        this.FeatureParameterValueFeature = MaybeExpectStringValue(fromJson, "FeatureParameterValueFeature");
        this.FeatureParameterValueParamName = MaybeExpectStringValue(fromJson, "FeatureParameterValueParamName");
    }

    public IList<string>? FeatureName { get; set; }
    public IList<string>? FeatureIds { get; set; }

    public IList<string>? FeatureType { get; set; }

    public string? FeatureID { get; set; }

    public int? NumberOfMatchingFeatures { get; set; }

    public string? FeatureParameterName { get; set; }

    public string? FeatureParameterNameFeature { get; set; }

    public string? FeatureParameterValue { get; set; }

    public string? FeatureParameterValueFeature { get; set; }

    public string? FeatureParameterValueParamName { get; set; }

    public string? ModelName { get; set; }


    public override Kind ReportKind => Kind.FeaturesReport;
}
