/*
 * Turns a legacy "dimensiontolerance" element into a DimensionToleranceFilterVM, carrying over
 * only the "asymmetric" attribute.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.DimensionToleranceFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("dimensiontolerance")]
sealed class Dimensiontolerance : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // An absent "asymmetric" attribute leaves AsymetricTolerance false.
        return new DimensionToleranceFilterVM(new()
        {
            AsymetricTolerance = ConsumeBoolAttribute(filterNode, "asymmetric") ?? default
        });
    }
}
