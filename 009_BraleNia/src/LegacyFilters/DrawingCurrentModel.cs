/*
 * Converts a legacy "drawingCurrentModel" element into a CurrentDrawingModelFilterVM, reading the
 * model name pattern from "value" and the no-current-model flag from "inclnoact".
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.CurrentDrawingModelFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("drawingCurrentModel")]
sealed class DrawingCurrentModel : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Unlike most flags in these converters, a missing "inclnoact" defaults to true, and a
        // missing "value" uses the parameterless regex value constructor rather than new("").
        return new CurrentDrawingModelFilterVM(new()
        {
            MatchName = ConsumeRegexValueAttribute(filterNode, "value") ?? new(),
            OrNoCurrentModel = ConsumeBoolAttribute(filterNode, "inclnoact") ?? true
        });
    }
}
