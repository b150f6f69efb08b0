/*
 * Maps a layers report object to a model name and three string lists, each read through a
 * base-class helper under a key equal to its property name.
 */
#nullable enable

using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports
{
    public sealed class LayersReportEntry : ReportEntry
    {
        public LayersReportEntry(JsonElement fromJson) : base(fromJson)
        {
            ModelName = MaybeExpectStringValue(fromJson, nameof(ModelName));
            // The three lists are read independently, and nothing here checks that they have the
            // same length or line up by index.
            LayerName = MaybeExpectStringListValue(fromJson, nameof(LayerName));
            LayerNumElems = MaybeExpectStringListValue(fromJson, nameof(LayerNumElems));
            LayerStatus = MaybeExpectStringListValue(fromJson, nameof(LayerStatus));
        }

        public IList<string>? LayerStatus { get; set;}
        public IList<string>? LayerNumElems { get; set;}
        public IList<string>? LayerName { get; set;}
        public string? ModelName { get; set;}

        public override Kind ReportKind => Kind.LayersReport;
    }
}
