/*
 * Maps a materials report object to a list of all material names and the current material, each
 * read under a key equal to its property name.
 */
#nullable enable

using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports
{
    public sealed class MaterialsReportEntry : ReportEntry
    {
        public MaterialsReportEntry(JsonElement fromJson) : base(fromJson)
        {
            AllMaterials = MaybeExpectStringListValue(fromJson, nameof(AllMaterials));
            CurrentMaterial = MaybeExpectStringValue(fromJson, nameof(CurrentMaterial));
        }

        public IList<string>? AllMaterials { get; set;}
        public string? CurrentMaterial { get; set;}

        public override Kind ReportKind => Kind.MaterialsReport;
    }
}
