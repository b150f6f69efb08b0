/*
 * Maps a legacy "isMultiModelDrawing" element to an IsMultiModelDrawingFilterVM built from a
 * default model, without reading any attributes.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.IsMultiModelDrawingFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("isMultiModelDrawing")]
sealed class IsMultiModelDrawing : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        return new IsMultiModelDrawingFilterVM(new());
    }
}
