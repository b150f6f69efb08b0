/*
 * Maps a program report object to a model name and the program text as a list of string lines,
 * both keyed by their property names.
 */
#nullable enable

using System.Collections.Generic;
using System.Text.Json;

namespace ReportUtil.Reports
{
    public sealed class ProProgramReportEntry : ReportEntry
    {
        public ProProgramReportEntry(JsonElement fromJson) : base(fromJson)
        {
            ModelName = MaybeExpectStringValue(fromJson, nameof(ModelName));
            ProProgramLines = MaybeExpectStringListValue(fromJson, nameof(ProProgramLines));
        }

        public IList<string>? ProProgramLines { get; set;}
        public string? ModelName { get; set;}

        public override Kind ReportKind => Kind.ProProgramReport;
    }
}
