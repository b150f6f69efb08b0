/*
 * Turns a legacy containsCircularReferences filter element into a circular-reference filter with
 * default settings. None of the element's attributes are read.
 */
using System.Xml;
using ModelProcessor.Filters;
using ModelProcessor.Filters.ModelHasCircularReferencesFilter;
using BraleNia.Converter;

namespace BraleNia.LegacyFilters;

[LegacyFilter("containsCircularReferences")]
internal sealed class ContainsCircularReferences: AbsLegacyFilter {
    public override AbsFilterVM? ConvertFilter(XmlElement filterNode) => new ModelHasCircularReferencesFilterVM(new ModelHasCircularReferencesFilterDM());
}
