/*
 * Maps a relations report object to two relation lists and two failure-state strings. One pair is
 * plain and the other is the PostRegen pair, and each value is keyed by its property name.
 */
#nullable enable

using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports
{
    public sealed class RelationsReportEntry : ReportEntry
    {
        public RelationsReportEntry(JsonElement fromJson) : base(fromJson)
        {
            ModelRelations = MaybeExpectStringListValue(fromJson, nameof(ModelRelations));
            ModelPostRegenRelations = MaybeExpectStringListValue(fromJson, nameof(ModelPostRegenRelations));
            // The failure states are kept as plain strings, and nothing here maps them to an enum
            // or checks their values.
            ModelRelationFailureState = MaybeExpectStringValue(fromJson, nameof(ModelRelationFailureState));
            ModelRelationPostRegenFailureState = MaybeExpectStringValue(fromJson, nameof(ModelRelationPostRegenFailureState));
        }

        public IList<string>? ModelRelations { get; set;}
        public IList<string>? ModelPostRegenRelations { get; set;}
        public string? ModelRelationFailureState { get; set;}
        public string? ModelRelationPostRegenFailureState { get; set;}

        public override Kind ReportKind => Kind.RelationsReport;
    }
}
