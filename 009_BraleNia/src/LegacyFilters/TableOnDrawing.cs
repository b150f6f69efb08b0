/*
 * Converts a legacy "tableOnDrawing" element into a table-on-drawing filter. It joins the position
 * and cell coordinates into colon-separated strings.
 */
using System.Xml;
using ModelProcessor.Filters;
using ModelProcessor.Filters.ComplexFilters;
using ModelProcessor.Filters.TableOnDrawingFilter;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("tableOnDrawing")]
internal sealed class TableOnDrawing : AbsLegacyFilter {
    public override AbsFilterNodeVM ConvertFilter(XmlElement filterNode) {
        // A null attribute concatenates as empty, so "pos-x" 10 with "pos-y" 20 gives "10:20", and
        // both absent gives ":".
        string position = ConsumeStringAttribute(filterNode, "pos-x") + ":" + ConsumeStringAttribute(filterNode, "pos-y");
        // Cell parts go in the order y, x, s, so all three absent gives "::".
        string cell = ConsumeStringAttribute(filterNode, "cell-y") + ":" + ConsumeStringAttribute(filterNode, "cell-x") + ":" + ConsumeStringAttribute(filterNode, "cell-s");
        string sheet = ConsumeStringAttribute(filterNode, "sheet") ?? "";
        bool isAllDim = ConsumeBoolAttribute(filterNode, "filterand") ?? false;
        // When "filterand" is true, one filter carries both cell and position; the default is
        // false.
        if(isAllDim) {
            return new TableOnDrawingFilterVM(new TableOnDrawingFilterDM { Sheet = sheet, Cell = cell == "::" ? "" : cell, Position = position == ":" ? "" : position });
        }

        // Otherwise the pair is split under AnyFilterDM: one child carries only the position and
        // the other only the cell.
        var any = new AnyFilterDM();
        any.Add(new TableOnDrawingFilterDM { Sheet = sheet, Cell = "", Position = position == ":" ? "" : position });
        any.Add(new TableOnDrawingFilterDM { Sheet = sheet, Cell = cell == "::" ? "" : cell, Position = "" });
        return new AnyFilterVM(any);
    }
}
