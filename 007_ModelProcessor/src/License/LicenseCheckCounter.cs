/*
 * Collects, per category, the names of tasks that a license check flagged and turns them into a
 * box-drawn text table. LicenseMatches uses the same six lists to decide whether a given license
 * kind permits what was collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ModelProcessor.License;

public class LicenseCheckCounter
{
    public List<string> SaveTasks { get; set; } = [];

    public List<string> MapkeyTasks { get; set; } = [];

    public List<string> TrailFileTasks { get; set; } = [];

    public List<string> RunMsdosTasks { get; set; } = [];

    public List<string> RunPowershellTasks { get; set; } = [];
    
    public List<string> RunPythonTasks { get; set; } = [];

    public string BuildSummaryTable()
    {
        var sb = new StringBuilder("License Violations:\n");

        Dictionary<string, List<string>> all = new()
        {
            { "Save Tasks", SaveTasks },
            { "Mapkey Tasks", MapkeyTasks },
            { "Trail File Tasks", TrailFileTasks },
            { "MS-Dos Script Tasks", RunMsdosTasks },
            { "Powershell Script Tasks", RunPowershellTasks },
            { "Python Tasks", RunPythonTasks }
        };

        var labelWidth = all.Keys.Max(k => k.Length) + 2;
        // DefaultIfEmpty makes an empty list count as length 0, so the value column is at least 2
        // wide. The label width is 25, because the longest key, "Powershell Script Tasks", has 23
        // characters.
        var valueWidth = all.Values.Max(l => l.Select(s => s.Length).DefaultIfEmpty().Max()) + 2;

        sb.Append("╒").Append('═', labelWidth).Append("╤").Append('═', valueWidth).Append("╕\n");

        var first = true;
        foreach (var (category, list) in all)
        {
            // Empty categories get no rows. If every list is empty, only the top and bottom
            // borders are printed.
            if (list.Count == 0) continue;
            if (!first)
            {
                sb.Append("├").Append('─', labelWidth).Append("┼").Append('─', valueWidth).Append("┤\n");
            }

            for (var i = 0; i < list.Count; i++)
            {
                // Only a category's first row shows its name, padded after one leading space.
                // Later rows leave the label cell blank.
                sb.Append("│").Append(i == 0 ? " " + category + new string(' ', labelWidth - category.Length - 1) : new string(' ', labelWidth)).Append("│")
                    .Append(" " + list[i] + new string(' ', valueWidth - list[i].Length - 1)).Append("│\n");
            }
            first = false;
        }

        sb.Append("╘").Append('═', labelWidth).Append("╧").Append('═', valueWidth).Append("╛");
        return sb.ToString();
    }

    public bool LicenseMatches(LicenseKind license)
    {
        // Report matches only when all six lists are empty. Rework and WorkingExtension match in
        // every case, and any value not listed throws.
        return license switch
        {
            LicenseKind.None or LicenseKind.GuestMode or LicenseKind.User => false,
            LicenseKind.Report => !new[] { SaveTasks, MapkeyTasks, TrailFileTasks, RunMsdosTasks, RunPowershellTasks, RunPythonTasks }.Any(a => a.Count > 0),
            LicenseKind.Rework or LicenseKind.WorkingExtension => true,
            _ => throw new ArgumentOutOfRangeException(nameof(license), license, null)
        };
    }
}
