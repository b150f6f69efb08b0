/*
 * Turns one JSON geometry properties report object into typed fields. The constructor hands the
 * element to the base class, then reads a model name and six string lists through base-class
 * helpers, each keyed by its own property name. ReportKind ties the type to
 * Kind.GeometryPropertiesReport.
 */
#nullable enable

using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports
{
    public sealed class GeometryPropertiesEntry : ReportEntry
    {
        public GeometryPropertiesEntry(JsonElement fromJson) : base(fromJson)
        {
            // The JSON keys come from nameof, so renaming a property also changes the key it is
            // read from.
            ModelName = MaybeExpectStringValue(fromJson, nameof(ModelName));
            ReportMass = MaybeExpectStringListValue(fromJson, nameof(ReportMass));
            ReportVolume = MaybeExpectStringListValue(fromJson, nameof(ReportVolume));
            ReportGravityCenter = MaybeExpectStringListValue(fromJson, nameof(ReportGravityCenter));
            ReportBoundaryBox = MaybeExpectStringListValue(fromJson, nameof(ReportBoundaryBox));
            ReportSurfaceArea = MaybeExpectStringListValue(fromJson, nameof(ReportSurfaceArea));
            ReportInertia = MaybeExpectStringListValue(fromJson, nameof(ReportInertia));
        }

        public IList<string> ReportGravityCenter { get; set;}
        public IList<string> ReportVolume { get; set;}
        public IList<string> ReportMass { get; set;}
        public IList<string> ReportBoundaryBox { get; set;}
        public IList<string> ReportSurfaceArea { get; set;}
        public IList<string> ReportInertia { get; set;}
        public string? ModelName { get; set;}

        public override Kind ReportKind => Kind.GeometryPropertiesReport;
    }
}
