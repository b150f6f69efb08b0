using ModelProcessor.Filters;
using ModelProcessor.Filters.SolidHasToleranceFilter;
using ModelProcessor.Tasks.SetToleranceTask;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("tolerance")]
internal sealed class Tolerance : AbsLegacyFilter {
    public override AbsFilterVM ConvertFilter(System.Xml.XmlElement filterNode) {
        // An absent "tol" is read as 0, the ANSI standard.
        int tol = ConsumeIntAttribute(filterNode, "tol") ?? 0;
        // 0 is ANSI (ASME), any nonzero value an ISO class by position; values outside 1 to 4
        // fall back to the coarse class.
        return new SolidHasToleranceFilterVM(new SolidHasToleranceFilterDM {
            ToleranceVersion = tol == 0 ? ToleranceVersion.ASME14_5_2018 : ToleranceVersion.ISO_2017,
            ToleranceClass = tol switch {
                1 => ToleranceClass.Fine,
                2 => ToleranceClass.Medium,
                3 => ToleranceClass.Coarse,
                4 => ToleranceClass.VeryCoarse,
                _ => ToleranceClass.Coarse,
            }
        });
    }
}
