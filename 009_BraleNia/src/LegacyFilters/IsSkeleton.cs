/*
 * Maps a legacy "isSkeleton" element to a PartIsSkeletonFilterVM from a default model; filterNode
 * is not read.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.PartIsSkeletonFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("isSkeleton")]
sealed class IsSkeleton : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        return new PartIsSkeletonFilterVM(new());
    }
}
