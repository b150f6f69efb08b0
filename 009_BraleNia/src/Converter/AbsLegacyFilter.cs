/*
 * Base class for converting legacy XML filter elements. Convert first reads the attributes shared
 * by every legacy filter ("filtertype", "description", "opand"), then calls the subclass's
 * ConvertFilter to build the concrete view model. It then applies negation, the description and
 * the collected diagnostics to that model.
 */
using System.Xml;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.ObservableCollectionExtensions;
using ModelProcessor.Filters;

namespace BraleNia.Converter;

public abstract class AbsLegacyFilter : AbsLegacyNode, ILegacyFilter {
    public abstract AbsFilterNodeVM ConvertFilter(XmlElement filterNode);

    public AbsFilterNodeVM Convert(XmlElement filterNode, out bool isConjunction) {
        // An absent or true "filtertype" gives a filter that is not negated; only an explicit
        // false negates it.
        bool isNegated = !(ConsumeBoolAttribute(filterNode, "filtertype") ?? true);
        string description = ConsumeStringAttribute(filterNode, "description") ?? "";
        // Absent "opand" counts as a conjunction. The result goes back through the out parameter
        // and is not stored on the filter.
        isConjunction = ConsumeBoolAttribute(filterNode, "opand") ?? true;

        AbsFilterNodeVM filter = ConvertFilter(filterNode);
        filter.IsNegated = isNegated;
        // Only AbsFilterVM nodes take the description; other node kinds drop it.
        if(filter is AbsFilterVM filterVm) {
            filterVm.SettingsDescription = description;
        }

        // Diagnostics are collected after ConvertFilter has read its own attributes.
        filter.Diagnostics.AddRange(CollectDiagnostics(filterNode));
        return filter;
    }
}
