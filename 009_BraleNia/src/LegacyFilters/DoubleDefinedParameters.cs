/*
 * Maps a legacy "doubleDefinedParameters" element to a DoubleDefinedParametersFilterVM built from
 * a fresh default model.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.DoubleDefinedParametersFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("doubleDefinedParameters")]
sealed class DoubleDefinedParameters : AbsLegacyFilter
{
    /// <summary>
    /// filterNode is not read here, so any attributes on the element are ignored.
    /// </summary>
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        return new DoubleDefinedParametersFilterVM(new());
    }
}
