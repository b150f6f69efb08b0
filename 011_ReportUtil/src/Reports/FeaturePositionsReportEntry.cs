using System.Text.Json;
using static ReportUtil.Reports.ReportEntry;

namespace ReportUtil.Reports;

/// <summary>
/// One row of the feature positions report, tying a component path and feature to a 4-level
/// transformation.
/// </summary>
public sealed class FeaturePositionsReportEntry : ReportEntry
{
    public FeaturePositionsReportEntry(JsonElement fromJson)
    : base(fromJson)
    {
        ComponentPath = MaybeExpectStringValue(fromJson, "ComponentPath");
        // Read as signed int, unlike the unsigned ids of the other report kinds.
        FeatureID = MaybeExpectIntValue(fromJson, "FeatureID");
        FeatureName = MaybeExpectStringValue(fromJson, "FeatureName");
        ReferenceType = MaybeExpectStringValue(fromJson, "ReferenceType");
        // Null when absent; otherwise a list of rows, each a list of numbers.
        TransformationMatrix = MaybeExpectMatrixValue(fromJson, "TransformationMatrix");
    }

    public string ComponentPath { get; }

    // Can be null for references to the model and references to features of withs with invalid features
    public int ? FeatureID { get; }

    // Can be null for references to the model and references to features of withs with invalid features
    public string FeatureName { get; }

    // Even though the type is given from a fixed set of keywords, that set is huge and these values
    // aren't suitable for treating as any one enum, esp. since we are told that the set may be extended
    // in the future
    public string ReferenceType { get; }

    // Think of this as mapping origin and XYZ axis of 'from' coordinate system to 'to' origin and axes, resp.
    // That's the same as transforming 'from' coordinates into 'to' coordinates, the transposed matrix is the one that's consistent with the way that the CAD system (may) store / transmit matrices
    public IList<IList<double>> TransformationMatrix { get; }

    public override Kind ReportKind => Kind.FeaturePositionsReport;
}
