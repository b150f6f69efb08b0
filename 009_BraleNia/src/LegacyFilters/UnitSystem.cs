/*
 * Converts a legacy "unitSystem" element into a unit-system filter. Known display names map to a
 * Unitsystem value; any other text becomes the name pattern under UserDefined.
 */
using ModelProcessor.Filters.UnitsystemFilter;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("unitSystem")]
internal sealed class UnitSystem : AbsLegacyFilter {
    public override ModelProcessor.Filters.AbsFilterVM ConvertFilter(System.Xml.XmlElement filterNode) {
        string legacyUnitsystem = ConsumeStringAttribute(filterNode, "us") ?? "";
        Unitsystem us = Unitsystem.UserDefined;
        // Matching is exact, including case and spacing. For example, "Centimeter Gram
        // Second(CGS)" has no space before the parenthesis, so a spaced spelling falls through to
        // default.
        switch(legacyUnitsystem) {
            case "Meter Kilogram Second (MKS)":
                us = Unitsystem.MKS;
                // Known systems clear the name so no name pattern is applied; unknown names are
                // kept as a regex match under UserDefined.
                legacyUnitsystem = "";
                break;
            case "Centimeter Gram Second(CGS)":
                us = Unitsystem.CGS;
                legacyUnitsystem = "";
                break;
            case "millimeter Newton Second (mmNs)":
                us = Unitsystem.mmNs;
                legacyUnitsystem = "";
                break;
            case "Foot Pound Second (FPS)":
                us = Unitsystem.FPS;
                legacyUnitsystem = "";
                break;
            case "Inch Pound Second (IPS)":
                us = Unitsystem.IPS;
                legacyUnitsystem = "";
                break;
            // The "Pro/E Default" name maps to CreoStandard.
            case "Inch lbm Second (Pro/E Default)":
                us = Unitsystem.CreoStandard;
                legacyUnitsystem = "";
                break;
            case "millimeter Kilogram Sec (mmKs)":
                us = Unitsystem.mmKs;
                legacyUnitsystem = "";
                break;
            // An empty or absent "us" also lands here, yielding UserDefined with an empty pattern.
            default:
                us = Unitsystem.UserDefined;
                break;
        }

        // For example, "Meter Kilogram Second (MKS)" yields MKS with an empty MatchName, while
        // "Custom" yields UserDefined with MatchName "Custom".
        return new UnitsystemFilterVM(new UnitsystemFilterDM {
            MatchName = new ModelProcessorControls.DataClasses.RegexValue(legacyUnitsystem ?? ""),
            Unitsystem = us
        });
    }
}
