/*
 * Maps a legacy "insertmodeisactive" element to an IsInsertModeActiveFilterVM from a default
 * model, ignoring the element's attributes.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.IsInsertModeActiveFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("insertmodeisactive")]
sealed class Insertmodeisactive : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        return new IsInsertModeActiveFilterVM(new());
    }
}
