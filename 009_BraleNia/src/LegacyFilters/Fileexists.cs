/*
 * Maps a legacy "fileexists" element to a FileExistsFilterVM, copying "filename" as a plain string
 * rather than a regex pattern.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.FileExistsFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("fileexists")]
sealed class Fileexists : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // A missing attribute gives an empty FileName.
        return new FileExistsFilterVM(new()
        {
            FileName = ConsumeStringAttribute(filterNode, "filename") ?? ""
        });
    }
}
