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
        // Only "frm" equal to 0 maps to one; any other integer maps to all, while a missing
        // attribute is treated as 0, giving one.
        return new FormatsOnSheetsFilterVM(new()
        {
            Quantity = ((ConsumeIntAttribute(filterNode, "frm") ?? 0) == 0) ? OneOrAll.one : OneOrAll.all
        });
    }
}
