/*
 * Maps a legacy "geomchk" element to a GeomChecksExistsFilterVM built from a default model; no
 * attributes are read.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.GeomChecksExistsFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("geomchk")]
sealed class Geomchk : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        return new GeomChecksExistsFilterVM(new());
    }
}
