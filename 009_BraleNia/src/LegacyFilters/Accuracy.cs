/*
 * Converts a legacy accuracy filter element into a solid accuracy filter, reading the value type,
 * the value pattern and the comparison operator from its attributes.
 */
using System.Xml;
using ModelProcessor.CommonSource.Enums;
using ModelProcessor.Filters;
using ModelProcessor.Filters.SolidAccuracyFilter;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("accuracy")]
internal sealed class Accuracy: AbsLegacyFilter {
    /// <summary>
    /// Any valtype other than "rel", including a missing one, gives Absolute, and a missing value
    /// gives a default RegexValue. eq 0, 1 and 2 map to Greater, Equal and Less. Any other eq, or a
    /// null one, falls back to Equal.
    /// </summary>
    public override AbsFilterVM? ConvertFilter(XmlElement filterNode)
        => new SolidAccuracyFilterVM(new SolidAccuracyFilterDM {
            AccuracyKind = ConsumeStringAttribute(filterNode, "valtype") == "rel"
                ? AccuracyKind.Relative
                : AccuracyKind.Absolute,
            Accuracy = ConsumeRegexValueAttribute(filterNode, "value") ?? new RegexValue(),
            Operator = ConsumeIntAttribute(filterNode, "eq") switch {
                0 => ModelProcessor.CommonSource.Operator.Greater,
                1 => ModelProcessor.CommonSource.Operator.Equal,
                2 => ModelProcessor.CommonSource.Operator.Less,
                _ => ModelProcessor.CommonSource.Operator.Equal,
            }
        });
}
