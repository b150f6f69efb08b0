/*
 * Converts a legacy "drawingDimensionText" element into a DimensiontextOnDrawingFilterVM whose
 * match pattern comes from the "ddt" attribute.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.DimensiontextOnDrawingFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("drawingDimensionText")]
sealed class DrawingDimensionText : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // With no "ddt" attribute the pattern is an empty-string regex value.
        return new DimensiontextOnDrawingFilterVM(new()
        {
            MatchName = ConsumeRegexValueAttribute(filterNode, "ddt") ?? new("")
        });
    }
}
