/*
 * Converts a legacy "creoVersion" XML filter element into a CreoVersionFilterVM whose four version
 * flags come from the creo9 to creo12 attributes.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.CreoVersionFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("creoVersion")]
sealed class CreoVersion : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // A missing attribute yields null, which `?? default` turns into false, so that version
        // stays disabled.
        return new CreoVersionFilterVM(new()
        {
            CreoVersion9Enabled = ConsumeBoolAttribute(filterNode, "creo9") ?? default,
            CreoVersion10Enabled = ConsumeBoolAttribute(filterNode, "creo10") ?? default,
            CreoVersion11Enabled = ConsumeBoolAttribute(filterNode, "creo11") ?? default,
            CreoVersion12Enabled = ConsumeBoolAttribute(filterNode, "creo12") ?? default
        });
    }
}
