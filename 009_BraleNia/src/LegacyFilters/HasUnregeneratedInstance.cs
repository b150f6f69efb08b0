/*
 * Converts a legacy "hasUnregeneratedInstance" element into an UnregeneratedInstanceExistsFilterVM
 * whose Recursive flag depends on the "level" attribute.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.UnregeneratedInstanceExistsFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("hasUnregeneratedInstance")]
sealed class HasUnregeneratedInstance : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Only the exact string "all" enables recursion; any other value, a different case such as
        // "All", or a null result gives false.
        return new UnregeneratedInstanceExistsFilterVM(new()
        {
            Recursive = ConsumeStringAttribute(filterNode, "level") == "all" ? true : false
        });
    }
}
