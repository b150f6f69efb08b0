/*
 * Converts a legacy "explodestateexists" element into an ExplodeStateExistsFilterVM whose
 * state-name pattern is read from "expldname".
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.ExplodeStateExistsFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("explodestateexists")]
sealed class ExplodeStateExists : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // An absent "expldname" leaves Name as an empty-string regex value.
        return new ExplodeStateExistsFilterVM(new()
        {
            Name = ConsumeRegexValueAttribute(filterNode, "expldname") ?? new("")
        });
    }
}
