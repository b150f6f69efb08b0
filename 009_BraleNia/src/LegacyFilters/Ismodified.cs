/*
 * Maps a legacy "ismodified" element to a ModelIsModifiedFilterVM built from a default model,
 * without reading any attributes.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.ModelIsModifiedFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("ismodified")]
sealed class Ismodified : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        return new ModelIsModifiedFilterVM(new());
    }
}
