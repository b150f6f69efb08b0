/*
 * Converts a legacy "isregenerateable" element into a ModelIsRegenerateableFilterVM, carrying over
 * the "force" attribute as ForceRegeneration.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.ModelIsRegenerateableFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("isregenerateable")]
sealed class Isregenerateable : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // A missing "force" attribute leaves ForceRegeneration false.
        return new ModelIsRegenerateableFilterVM(new()
        {
            ForceRegeneration = ConsumeBoolAttribute(filterNode, "force") ?? default
        });
    }
}
