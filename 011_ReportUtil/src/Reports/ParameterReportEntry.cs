/*
 * Maps a parameter report object onto read-only properties that are set only in this constructor.
 * Their JSON keys carry a Param prefix and do not match the property names.
 */
#nullable enable

using System.Text.Json;

namespace ReportUtil.Reports
{
    public sealed class ParameterReportEntry : ReportEntry
    {
        public const string PARAM_NAME_COLUMN = "Parameter";
        public ParameterReportEntry(JsonElement fromJson) : base(fromJson)
        {
            // The title is the only value read with ExpectStringValue rather than a Maybe helper;
            // the other seven values all use the Maybe variants.
            ParameterTitle = ExpectStringValue(fromJson, "ParamTitle");
            ParameterValue = MaybeExpectStringValue(fromJson, "ParamValue");
            ParameterDescription = MaybeExpectStringValue(fromJson, "ParamDescription");
            // Designated is the only value that is not a string, and it is read as a nullable
            // bool.
            ParameterDesignated = MaybeExpectBoolValue(fromJson, "ParamDesignated");
            ParameterType = MaybeExpectStringValue(fromJson, "ParamType");
            ParameterRelated = MaybeExpectStringValue(fromJson, "ParamRelated");
            ParameterRestricted = MaybeExpectStringValue(fromJson, "ParamRestricted");
            ParameterUnit = MaybeExpectStringValue(fromJson, "ParamUnit");
        }

        public override Kind ReportKind => Kind.ParameterReport;

        public string? ParameterValue { get; }
        public string? ParameterType { get; }
        public string? ParameterDescription { get; }
        public bool? ParameterDesignated { get; }
        public string? ParameterTitle { get; }
        public string? ParameterRelated { get; }
        public string? ParameterRestricted { get; }
        public string? ParameterUnit { get; }
    }
}
