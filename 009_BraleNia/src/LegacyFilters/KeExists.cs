/*
 * Converts a legacy "keExists" element into a ModelHasFeatureFilterVM by nesting a name-matching
 * feature filter inside a model-level feature filter.
 */
using ModelProcessor.Filters;
using ModelProcessor.Filters.ModelHasFeatureFilter;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyFilters;

[LegacyFilter("keExists")]
sealed class KeExists : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        var modelHasSomething = new ModelHasFeatureFilterDM();
        // The feature name pattern comes from "ke", falling back to the parameterless regex value
        // when absent.
        var filter = new NameFeatureFilterDM()
        {
            MatchName = ConsumeRegexValueAttribute(filterNode, "ke") ?? new()
        };
        // The name filter is added as a child of the model filter's FeatureFilter first, so the
        // view model is created with it already in place.
        modelHasSomething.FeatureFilter.Children.Add(filter);
        return new ModelHasFeatureFilterVM(modelHasSomething);
    }
}
