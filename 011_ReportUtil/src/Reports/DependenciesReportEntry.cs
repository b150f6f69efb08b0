/*
 * Holds one dependencies report entry read from a JSON element. After the base constructor, the
 * model name and five string lists are read, each under a JSON key equal to its property name, and
 * ReportKind tags the entry as Kind.DependenciesReport.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports;

/// <summary>
/// Stores all data for a dependencies report
/// </summary>
public sealed class DependenciesReportEntry : ReportEntry
{
    public DependenciesReportEntry(JsonElement fromJson) : base(fromJson)
    {
        this.ModelName = MaybeExpectStringValue(fromJson, "ModelName");
        this.AllDependencies = MaybeExpectStringListValue(fromJson, "AllDependencies");
        this.AllWithPath = MaybeExpectStringListValue(fromJson, "AllWithPath");
        this.OnlyPaths = MaybeExpectStringListValue(fromJson, "OnlyPaths");
        this.DependentLayouts = MaybeExpectStringListValue(fromJson, "DependentLayouts");
        this.MissingDependencies = MaybeExpectStringListValue(fromJson, "MissingDependencies");
    }

    public IList<string> AllDependencies { get; set; }

    public IList<string> AllWithPath { get; set; }

    public IList<string> OnlyPaths { get; set; }

    public IList<string> DependentLayouts { get; set; }

    public IList<string> MissingDependencies { get; set; }

    public string? ModelName { get; set; }


    public override Kind ReportKind => Kind.DependenciesReport;
}
