/*
 * Maps a legacy "isGeneric" element to a ModelIsGenericFilterVM built from a default model; the
 * element is not read.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.ModelIsGenericFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("isGeneric")]
sealed class IsGeneric : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        return new ModelIsGenericFilterVM(new());
    }
}
