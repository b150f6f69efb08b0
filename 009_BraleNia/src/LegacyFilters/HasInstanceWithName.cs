/*
 * Converts a legacy "hasInstanceWithName" element into an InstanceExistsFilterVM, using the
 * "filename" attribute as the instance name pattern.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.InstanceExistsFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("hasInstanceWithName")]
sealed class HasInstanceWithName : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // A missing "filename" becomes an empty-string regex value.
        return new InstanceExistsFilterVM(new()
        {
            MatchName = ConsumeRegexValueAttribute(filterNode, "filename") ?? new("")
        });
    }
}
