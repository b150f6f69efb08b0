using ModelProcessor.Filters;
using ModelProcessor.Filters.SolidHasToleranceFilter;
using ModelProcessor.Tasks.SetToleranceTask;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("tolerance")]
internal sealed class Tolerance : AbsLegacyFilter {
    public override AbsFilterVM ConvertFilter(System.Xml.XmlElement filterNode) {
        // An absent "tol" is read as 0, meaning no tolerance.
        int tol = ConsumeIntAttribute(filterNode, "tol") ?? 0;
        // Any nonzero value selects tabular tolerances; values outside 1 to 4 fall back to the
        // more restrictive class.
        return new SolidHasToleranceFilterVM(new SolidHasToleranceFilterDM {
            ToleranceVersion = tol == 0 ? ToleranceVersion.None : ToleranceVersion.Tab,
            ToleranceClass = tol switch {
                1 => ToleranceClass.LeastRestrictive,
                2 => ToleranceClass.LessRestrictive,
                3 => ToleranceClass.MoreRestrictive,
                4 => ToleranceClass.MostRestrictive,
                _ => ToleranceClass.MoreRestrictive,
            }
        });
    }
}
