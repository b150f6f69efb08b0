using System.Xml;
using ModelProcessor.CommonSource.Enums;
using ModelProcessor.Filters;
using ModelProcessor.Filters.SolidAccuracyFilter;
using ModelProcessor.Filters.SolidFilter;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

/// <summary>
/// Converts an accuracy filter; only valtype "rel" selects relative accuracy, and anything else is
/// absolute.
/// </summary>
[LegacyFilter("accuracy")]
internal sealed class Accuracy: AbsLegacyFilter {
    public override AbsFilterVM? ConvertFilter(XmlElement filterNode)
        => new SolidAccuracyFilterVM(new SolidAccuracyFilterDM {
            AccuracyKind = ConsumeStringAttribute(filterNode, "valtype") == "rel"
                ? AccuracyKind.RelativeToAbsoluteMax
                : AccuracyKind.Absolute,
            Accuracy = ConsumeRegexValueAttribute(filterNode, "value") ?? new RegexValue(),
            Operator = ConsumeIntAttribute(filterNode, "eq") switch {
                0 => ModelProcessor.CommonSource.Operator.GreaterThan,
                1 => ModelProcessor.CommonSource.Operator.Equals,
                2 => ModelProcessor.CommonSource.Operator.SmallerThan,
                _ => ModelProcessor.CommonSource.Operator.Equals,
            }
        });
}
