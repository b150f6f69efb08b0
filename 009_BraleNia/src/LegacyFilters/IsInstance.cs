/*
 * Maps a legacy "isInstance" element to a ModelIsInstanceFilterVM built from a default model,
 * without reading any attributes.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.ModelIsInstanceFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("isInstance")]
sealed class IsInstance : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        return new ModelIsInstanceFilterVM(new());
    }
}
