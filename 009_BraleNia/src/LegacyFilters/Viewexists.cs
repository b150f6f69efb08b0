/*
 * Converts a legacy "viewexists" element into a view-exists filter whose name pattern comes from
 * the "viewname" attribute.
 */
using System.Xml;
using ModelProcessor.Filters;
using ModelProcessor.Filters.ViewExistsFilter;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("viewexists")]
internal sealed class Viewexists : AbsLegacyFilter {
    public override ModelProcessor.Filters.AbsFilterVM ConvertFilter(XmlElement filterNode) {
        // Without "viewname", the pattern is a RegexValue built from the empty string.
        return new ViewExistsFilterVM(new ViewExistsFilterDM { MatchName = ConsumeRegexValueAttribute(filterNode, "viewname") ?? new("") });
    }
}
