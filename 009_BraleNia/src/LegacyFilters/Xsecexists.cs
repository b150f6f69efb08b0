/*
 * Converts a legacy "xsecexists" element into a cross-section-exists filter whose name pattern
 * comes from the "xsecname" attribute.
 */
using System.Xml;
using ModelProcessor.Filters;
using ModelProcessor.Filters.CrossSectionExistsFilter;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("xsecexists")]
internal sealed class Xsecexists : AbsLegacyFilter {
    public override ModelProcessor.Filters.AbsFilterVM ConvertFilter(XmlElement filterNode) {
        // Without "xsecname", the pattern is a RegexValue built from the empty string.
        return new CrossSectionExistsFilterVM(new CrossSectionExistsFilterDM { MatchName = ConsumeRegexValueAttribute(filterNode, "xsecname") ?? new("") });
    }
}
