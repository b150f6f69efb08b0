/*
 * Converts a legacy "filename" element into a ModelFileNameFilterVM whose match pattern comes from
 * the "filename" attribute.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.ModelFileNameFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("filename")]
sealed class Filename : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Falls back to an empty-string regex value when the attribute is absent.
        return new ModelFileNameFilterVM(new()
        {
            MatchName = ConsumeRegexValueAttribute(filterNode, "filename") ?? new("")
        });
    }
}
