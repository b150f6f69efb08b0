/*
 * Builds a CurrentMaterialNameFilterVM from a legacy "currentMaterialName" element, reading the
 * material pattern from "currmat" and the no-material flag from "whenNoCurr".
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.CurrentMaterialNameFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("currentMaterialName")]
sealed class CurrentMaterialName : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Without "currmat" the pattern falls back to an empty-string regex value; without
        // "whenNoCurr" the flag is false.
        return new CurrentMaterialNameFilterVM(new()
        {
            MatchName = ConsumeRegexValueAttribute(filterNode, "currmat") ?? new(""),
            OrNoCurrentMaterial = ConsumeBoolAttribute(filterNode, "whenNoCurr") ?? default
        });
    }
}
