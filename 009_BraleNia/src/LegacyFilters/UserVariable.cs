/*
 * Converts a legacy "userVariable" element into a user-variable filter. The variable name comes
 * from "param" and the value pattern from "value".
 */
using System.Xml;
using ModelProcessor.Filters;
using ModelProcessor.Filters.UserVariableFilter;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("userVariable")]
internal sealed class UserVariable : AbsLegacyFilter {
    public override ModelProcessor.Filters.AbsFilterVM ConvertFilter(XmlElement filterNode) {
        // An absent "param" gives an empty variable name; an absent "value" gives a
        // default-constructed RegexValue.
        return new UserVariableFilterVM(new UserVariableFilterDM { Variable = ConsumeStringAttribute(filterNode, "param") ?? "", Value = ConsumeRegexValueAttribute(filterNode, "value") ?? new() });
    }
}
