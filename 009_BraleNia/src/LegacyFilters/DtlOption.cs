/*
 * Builds a DTLOptionFilterVM from a legacy "dtlOption" element, with the option name pattern taken
 * from "name" and the value pattern from "value".
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.DTLOptionFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("dtlOption")]
sealed class DtlOption : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Each attribute falls back on its own to an empty-string regex value when absent.
        return new DTLOptionFilterVM(new()
        {
            MatchName = ConsumeRegexValueAttribute(filterNode, "name") ?? new(""),
            DTLValue = ConsumeRegexValueAttribute(filterNode, "value") ?? new("")
        });
    }
}
