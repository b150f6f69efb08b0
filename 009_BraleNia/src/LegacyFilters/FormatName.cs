/*
 * Converts a legacy "formatName" element into a FormatNameFilterVM, reading the format name
 * pattern from "value".
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.FormatNameFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("formatName")]
sealed class FormatName : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // An absent "value" yields an empty-string regex value.
        return new FormatNameFilterVM(new()
        {
            MatchName = ConsumeRegexValueAttribute(filterNode, "value") ?? new("")
        });
    }
}
