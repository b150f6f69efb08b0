/*
 * Maps a legacy combstateexists element to the same combined-state-exists filter as combinedState,
 * but reads the name pattern from statename.
 */
using System.Xml;
using ModelProcessor.Filters;
using ModelProcessor.Filters.CombinedStateExistsFilter;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("combstateexists")]
internal sealed class Combstateexists: AbsLegacyFilter {
    /// <summary>
    /// Without statename, MatchName is a RegexValue built from an empty string.
    /// </summary>
    public override AbsFilterVM? ConvertFilter(XmlElement filterNode)
        => new CombinedStateExistsFilterVM(new CombinedStateExistsFilterDM {
            MatchName = ConsumeRegexValueAttribute(filterNode, "statename") ?? new RegexValue("")
        });
}
