/*
 * Converts a legacy "environmentVariable" element into an EnvironmentVariableFilterVM, matching
 * the variable name from "param" and its value from "value".
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.EnvironmentVariableFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("environmentVariable")]
sealed class EnvironmentVariable : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Missing attributes fall back to the parameterless regex value constructor, not the
        // new("") used by most of these converters.
        return new EnvironmentVariableFilterVM(new()
        {
            MatchName = ConsumeRegexValueAttribute(filterNode, "param") ?? new(),
            MatchValue = ConsumeRegexValueAttribute(filterNode, "value") ?? new()
        });
    }
}
