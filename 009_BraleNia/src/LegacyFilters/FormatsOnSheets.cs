using ModelProcessor.Filters;
using ModelProcessor.Filters.FormatsOnSheetsFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("formatsOnSheets")]
sealed class FormatsOnSheets : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Only "frm" equal to 0 maps to AtLeastOne; any other integer maps to All, while a
        // missing attribute is treated as 0, giving AtLeastOne.
        return new FormatsOnSheetsFilterVM(new()
        {
            Quantity = ((ConsumeIntAttribute(filterNode, "frm") ?? 0) == 0) ? OneOrAll.AtLeastOne : OneOrAll.All
        });
    }
}
