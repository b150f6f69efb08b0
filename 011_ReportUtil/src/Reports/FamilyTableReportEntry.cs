/*
 * Holds one family table report entry read from a JSON element. After the base constructor, each
 * value is read under a JSON key equal to its property name. Instance counts are read as unsigned
 * integers and IsRecursive as a boolean. Per-instance data is read as lists of strings, booleans
 * or unsigned integers. ReportKind tags the entry as Kind.FamilyTableReport.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports;

/// <summary>
/// Stores all data for a family table report
/// </summary>
public sealed class FamilyTableReportEntry : ReportEntry
{
    public FamilyTableReportEntry(JsonElement fromJson) : base(fromJson)
    {
        this.ModelName = MaybeExpectStringValue(fromJson, "ModelName");
        this.NumFirstLevelInstances = MaybeExpectUIntValue(fromJson, "NumFirstLevelInstances");
        this.TotalNumInstances = MaybeExpectUIntValue(fromJson, "TotalNumInstances");
        this.NumLockedInstances = MaybeExpectUIntValue(fromJson, "NumLockedInstances");
        this.NumUnregenInstances = MaybeExpectUIntValue(fromJson, "NumUnregenInstances");
        this.IsRecursive = MaybeExpectBoolValue(fromJson, "IsRecursive");
        this.InstanceNames = MaybeExpectStringListValue(fromJson, "InstanceNames");
        this.FullNames = MaybeExpectStringListValue(fromJson, "FullNames");
        // HasSubFamilyTables, IsUnregenerated and IsLocked use the boolean list reader and
        // NumberOfSubInstances uses the unsigned one, so these lists keep their types instead of
        // becoming strings.
        this.HasSubFamilyTables = MaybeExpectBoolListValue(fromJson, "HasSubFamilyTables");
        this.NumberOfSubInstances = MaybeExpectUIntListValue(fromJson, "NumberOfSubInstances");
        this.IsUnregenerated = MaybeExpectBoolListValue(fromJson, "IsUnregenerated");
        this.IsLocked = MaybeExpectBoolListValue(fromJson, "IsLocked");
    }

    public uint? NumFirstLevelInstances { get; set; }

    public uint? TotalNumInstances { get; set; }

    public uint? NumLockedInstances { get; set; }

    public uint? NumUnregenInstances { get; set; }

    public bool? IsRecursive { get; set; }

    public IList<string>? InstanceNames { get; set; }

    public IList<string>? FullNames { get; set; }

    public IList<bool>? HasSubFamilyTables { get; set; }

    public IList<uint>? NumberOfSubInstances { get; set; }

    public IList<bool>? IsUnregenerated { get; set; }

    public IList<bool>? IsLocked { get; set; }

    public string? ModelName { get; set; }


    public override Kind ReportKind => Kind.FamilyTableReport;
}
