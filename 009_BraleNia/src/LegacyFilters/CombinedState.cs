/*
 * Maps a legacy combinedState filter element to a combined-state-exists filter that takes its name
 * pattern from the csname attribute.
 */
using System.Xml;
using ModelProcessor.Filters;
using ModelProcessor.Filters.CombinedStateExistsFilter;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("combinedState")]
internal sealed class CombinedState: AbsLegacyFilter {
    /// <summary>
    /// Without csname, MatchName is a RegexValue built from an empty string.
    /// </summary>
    public override AbsFilterVM? ConvertFilter(XmlElement filterNode)
        => new CombinedStateExistsFilterVM(new CombinedStateExistsFilterDM {
            MatchName = ConsumeRegexValueAttribute(filterNode, "csname") ?? new RegexValue("")
        });
}
