/*
 * Converts filter elements from an older XML format into the program's filter view models, with
 * one sealed class per legacy tag named in its LegacyFilter attribute. Each ConvertFilter reads
 * what it needs through AbsLegacyNode's Consume helpers and builds a filter data model from those
 * values. A missing attribute is replaced with a fallback such as false, an empty string or a
 * newly constructed regex value. The data model is then wrapped in the matching view model.
 * Numeric and symbolic codes are mapped to enums by switch expressions, and each has a catch-all
 * arm, so an unknown or absent code still yields a value. Some converters consume attributes only
 * to drop their values, so which attributes get consumed does not depend on the branch taken.
 */
using System.Xml;
using BraleNia.Converter;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.IsFlexibleFeatureFilter;
using ModelProcessor.FeatureFilters.IsSuppressedFeatureFilter;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.Filters;
using ModelProcessor.Filters.CurrentSheetSizeFilter;
using ModelProcessor.Filters.LayerExistsFilter;
using ModelProcessor.Filters.LayerHasItemsFilter;
using ModelProcessor.Filters.LayerstateExistsFilter;
using ModelProcessor.Filters.MaterialParameterFilter;
using ModelProcessor.Filters.ModelExistsFilter;
using ModelProcessor.Filters.ModelHasFeatureFilter;
using ModelProcessor.Filters.ModelIsPDMObjectFilter;
using ModelProcessor.Filters.ModelPathFilter;
using ModelProcessor.Filters.ModelSubtypeFilter;
using ModelProcessor.Filters.ParameterFilter;
using ModelProcessor.Filters.ParameterTypeFilter;
using ModelProcessor.Filters.SimpRepExistsFilter;
using ModelProcessor.Filters.SolidRelationExistsFilter;
using ModelProcessor.Filters.StyleStateExistsFilter;
using ModelProcessor.Filters.SymbolExistsInDrawingFilter;
using ModelProcessor.Tasks.AddParameterTask;

namespace BraleNia.LegacyFilters;

[LegacyFilter("keIsFlexible")]
internal sealed class KeIsFlexible : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // The result is a model-has-feature filter whose AllFeatureFilterDM holds two children: a
        // feature name match taken from the "ke" attribute and a flexibility check. When "ke" is
        // absent, the name match falls back to a regex value built with its parameterless
        // constructor.
        ModelHasFeatureFilterDM filter = new()
        {
            FeatureFilter = new AllFeatureFilterDM
            {
                Children =
                    {
                        new NameFeatureFilterDM
                        {
                            MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "ke")
                                ?? new(),
                        },
                        new IsFlexibleFeatureFilterDM(),
                    },
            },
        };

        return new ModelHasFeatureFilterVM(filter);
    }
}

[LegacyFilter("keSuppressed")]
internal sealed class KeSuppressed : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Built the same way as KeIsFlexible: the "ke" name match sits under an
        // AllFeatureFilterDM. Here it is paired with a suppression check instead of a flexibility
        // check.
        ModelHasFeatureFilterDM filter = new()
        {
            FeatureFilter = new AllFeatureFilterDM
            {
                Children =
                    {
                        new NameFeatureFilterDM
                        {
                            MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "ke")
                                ?? new(),
                        },
                        new IsSuppressedFeatureFilterDM(),
                    },
            },
        };

        return new ModelHasFeatureFilterVM(filter);
    }
}

[LegacyFilter("layer")]
internal sealed class Layer : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Only an explicit false counts as "does not exist". A missing or unreadable "exists"
        // gives null, which is not false, so that case takes the layer-exists branch just as true
        // does.
        bool layerDoesNotExist =
            AbsLegacyNode.ConsumeBoolAttribute(filterNode, "exists") is false;

        if (!layerDoesNotExist)
        {
            // In the exists branch, the three item-count attributes are consumed and their values
            // dropped. Only "currmat" feeds the filter.
            AbsLegacyNode.ConsumeBoolAttribute(filterNode, "aomi");
            AbsLegacyNode.ConsumeStringAttribute(filterNode, "aomitf");
            AbsLegacyNode.ConsumeStringAttribute(filterNode, "aomisign");
            return new LayerExistsFilterVM(
                new LayerExistsFilterDM
                {
                    MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "currmat")
                        ?? new(""),
                }
            );
        }

        // In the does-not-exist branch it works the other way round. The "currmat" name and the
        // "aomi" flag are consumed and dropped, so the filter built below gets only an operator
        // and a value.
        AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "currmat");
        AbsLegacyNode.ConsumeBoolAttribute(filterNode, "aomi");

        // "aomisign" maps "=", "<" and ">" to their operators. Any other text, or a missing
        // attribute, falls back to Equal. For example, aomisign="<" with aomitf="3" gives Less
        // with the value "3"; "aomitf" is passed on as raw text, or as an empty string when
        // absent.
        return new LayerHasItemsFilterVM(
            new LayerHasItemsFilterDM
            {
                Operator = AbsLegacyNode.ConsumeStringAttribute(filterNode, "aomisign") switch
                {
                    "=" => ModelProcessor.CommonSource.Operator.Equal,
                    "<" => ModelProcessor.CommonSource.Operator.Less,
                    ">" => ModelProcessor.CommonSource.Operator.Greater,
                    _ => ModelProcessor.CommonSource.Operator.Equal,
                },
                Value = AbsLegacyNode.ConsumeStringAttribute(filterNode, "aomitf") ?? "",
            }
        );
    }
}

[LegacyFilter("layerstateexists")]
internal sealed class Layerstateexists : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // The layer state name regex comes from "statename" and falls back to a parameterless
        // regex value when the attribute is absent.
        return new LayerstateExistsFilterVM(
            new LayerstateExistsFilterDM
            {
                MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "statename")
                    ?? new(),
            }
        );
    }
}

[LegacyFilter("materialParameter")]
internal sealed class MaterialParameter : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Name and value are both regex matches, each falling back to an empty pattern. No
        // operator attribute is read, so Operator is always Equal.
        return new MaterialParameterFilterVM(
            new MaterialParameterFilterDM
            {
                MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "param")
                    ?? new(""),
                MatchValue = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "value")
                    ?? new(""),
                Operator = ModelProcessor.CommonSource.Operator.Equal,
            }
        );
    }
}

[LegacyFilter("modelexists")]
internal sealed class Modelexists : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // The file name is read as plain text rather than as a regex. The "vcheck" flag defaults
        // to false when absent. The parameter name and value attributes are consumed whatever the
        // flag says, so they are taken off the element even when the check is off.
        return new ModelExistsFilterVM(
            new ModelExistsFilterDM
            {
                FileName = AbsLegacyNode.ConsumeStringAttribute(filterNode, "filename") ?? "",
                CheckParameter = AbsLegacyNode.ConsumeBoolAttribute(filterNode, "vcheck") ?? false,
                CheckParameterName =
                    AbsLegacyNode.ConsumeStringAttribute(filterNode, "vcheckcontent") ?? "",
                CheckParameterValue =
                    AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "vcheckvalue") ?? new(),
            }
        );
    }
}

[LegacyFilter("modelsubtype")]
internal sealed class Modelsubtype : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Codes 0 to 30 map one-to-one and in order onto the listed ModelSubtype members. For
        // example, subtype="4" gives SheetmetalPart. A missing attribute (null) or a code outside
        // 0 to 30 falls back to None, which is the same result as code 0.
        ModelSubtypeFilterDM filter = new()
        {
            Subtype =
                AbsLegacyNode.ConsumeIntAttribute(filterNode, "subtype") switch
                {
                    0 => ModelSubtype.None,
                    1 => ModelSubtype.BulkItem,
                    2 => ModelSubtype.SolidPart,
                    3 => ModelSubtype.CompositePart,
                    4 => ModelSubtype.SheetmetalPart,
                    5 => ModelSubtype.ConceptModel,
                    6 => ModelSubtype.DesignAssembly,
                    7 => ModelSubtype.InterchangeAssembly,
                    8 => ModelSubtype.SubstitutionInterchange,
                    9 => ModelSubtype.FunctionalInterchange,
                    10 => ModelSubtype.CAV,
                    11 => ModelSubtype.Verify,
                    12 => ModelSubtype.AssemblyManufacturingPlan,
                    13 => ModelSubtype.NCModel,
                    14 => ModelSubtype.CAVScanSetPart,
                    15 => ModelSubtype.ExternalSimplifiedRepresentation,
                    16 => ModelSubtype.FigureAssembly,
                    17 => ModelSubtype.ManufacturingAssembly,
                    18 => ModelSubtype.PartManufacturing,
                    19 => ModelSubtype.ExpertMachinist,
                    20 => ModelSubtype.CMMManufacturing,
                    21 => ModelSubtype.MFGSheetmetal,
                    22 => ModelSubtype.Cast,
                    23 => ModelSubtype.MoldDesign,
                    24 => ModelSubtype.Diaface,
                    25 => ModelSubtype.HarnessManufacturing,
                    26 => ModelSubtype.ManufacturingProcess,
                    27 => ModelSubtype.RegenerationBackup,
                    28 => ModelSubtype.RegularManufacturing,
                    29 => ModelSubtype.TopLevelManikinAssembly,
                    30 => ModelSubtype.SubAssemblyManikin,
                    _ => ModelSubtype.None,
                },
        };

        return new ModelSubtypeFilterVM(filter);
    }
}

[LegacyFilter("parameter")]
internal sealed class Parameter : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // "ncomp" maps 1 to Less, both 2 and 3 to Equal, 4 to NotEqual and 5 to Greater. A missing
        // or other code falls back to Equal. For example, ncomp="4" with value="10" yields
        // NotEqual against "10". Epsilon is kept as raw text, or as an empty string when absent,
        // so it is not parsed here.
        ParameterFilterDM filter = new()
        {
            MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "param") ?? new(""),
            MatchValue = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "value") ?? new(""),
            Epsilon = AbsLegacyNode.ConsumeStringAttribute(filterNode, "epsilon") ?? "",
            Operator = AbsLegacyNode.ConsumeIntAttribute(filterNode, "ncomp") switch
            {
                1 => ModelProcessor.CommonSource.Operator.Less,
                2 => ModelProcessor.CommonSource.Operator.Equal,
                3 => ModelProcessor.CommonSource.Operator.Equal,
                4 => ModelProcessor.CommonSource.Operator.NotEqual,
                5 => ModelProcessor.CommonSource.Operator.Greater,
                _ => ModelProcessor.CommonSource.Operator.Equal,
            },
        };

        return new ParameterFilterVM(filter);
    }
}

[LegacyFilter("parametertype")]
internal sealed class Parametertype : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // "ptype" maps 0 to 3 onto the string, boolean, double and integer types in that order.
        // Any other code, including a missing attribute, is treated as a string parameter.
        ParameterTypeFilterDM filter = new()
        {
            MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "param") ?? new(""),
            ParameterType = AbsLegacyNode.ConsumeIntAttribute(filterNode, "ptype") switch
            {
                0 => ParameterType.StringType,
                1 => ParameterType.BooleanType,
                2 => ParameterType.DoubleType,
                3 => ParameterType.IntegerType,
                _ => ParameterType.StringType,
            },
        };

        return new ParameterTypeFilterVM(filter);
    }
}

[LegacyFilter("path")]
internal sealed class Path : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // The model path is matched as a regex taken from the "path" attribute, with an empty
        // pattern when it is absent.
        ModelPathFilterDM filter = new()
        {
            MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "path") ?? new(""),
        };

        return new ModelPathFilterVM(filter);
    }
}

[LegacyFilter("pdmobject_2")]
internal sealed class Pdmobject_2 : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Each of the five location flags is read on its own and defaults to false when absent, so
        // an element without attributes sets none of them. The "cs_not_checked_out" attribute
        // feeds FromCommonspaceAndCheckedIn.
        return new ModelIsPDMObjectFilterVM(
            new ModelIsPDMObjectFilterDM
            {
                FromHdd = AbsLegacyNode.ConsumeBoolAttribute(filterNode, "hdd") ?? false,
                NeverSaved = AbsLegacyNode.ConsumeBoolAttribute(filterNode, "never_saved")
                    ?? false,
                FromCommonspaceAndCheckedOut = AbsLegacyNode.ConsumeBoolAttribute(
                    filterNode,
                    "cs_checked_out"
                )
                    ?? false,
                FromCommonspaceAndCheckedIn = AbsLegacyNode.ConsumeBoolAttribute(
                    filterNode,
                    "cs_not_checked_out"
                )
                    ?? false,
                FromWorkspace = AbsLegacyNode.ConsumeBoolAttribute(filterNode, "ws") ?? false,
            }
        );
    }
}

[LegacyFilter("relation")]
internal sealed class Relation : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // A missing attribute counts as false for both flags, so an element that carries only
        // "search" searches both relation kinds.
        bool relation =
            AbsLegacyNode.ConsumeBoolAttribute(filterNode, "rel") ?? false;
        bool positionalRelation =
            AbsLegacyNode.ConsumeBoolAttribute(filterNode, "posrel") ?? false;

        SolidRelationExistsFilterSearchIn searchIn =
            SolidRelationExistsFilterSearchIn.RelationsAndPostRegenRelations;

        // The two flags pick the search scope. Only "rel" gives Relations, only "posrel" gives
        // PostRegenRelations, and both or neither keep RelationsAndPostRegenRelations.
        if (relation && !positionalRelation)
            searchIn = SolidRelationExistsFilterSearchIn.Relations;
        if (positionalRelation && !relation)
            searchIn = SolidRelationExistsFilterSearchIn.PostRegenRelations;

        // The relation search text is a regex from "search", with an empty pattern when absent.
        SolidRelationExistsFilterDM filter = new()
        {
            MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "search")
                ?? new(""),
            SearchIn = searchIn,
        };

        return new SolidRelationExistsFilterVM(filter);
    }
}

[LegacyFilter("sheetsize")]
internal sealed class Sheetsize : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // All six size regexes are consumed before any branch is picked. Attributes that the
        // chosen branch ignores are still taken off the element.
        var widthEqual = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "we") ?? new();
        var widthBigger = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "wb") ?? new();
        var widthSmaller = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "ws") ?? new();
        var heightEqual = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "he") ?? new();
        var heightBigger = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "hb") ?? new();
        var heightSmaller = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "hs") ?? new();

        // The width attributes alone choose the branch. A non-empty "we" gives Equal on both axes;
        // otherwise a non-empty "wb" gives Greater; otherwise Less, using "ws" and "hs" even when
        // they are empty too. Height values are never checked. For example, we="" with wb="297"
        // and hb="210" gives Greater with width 297 and height 210.
        if (!widthEqual.IsEmpty())
        {
            return new CurrentSheetSizeFilterVM(
                new CurrentSheetSizeFilterDM
                {
                    HeightOperator = ModelProcessor.CommonSource.Operator.Equal,
                    WidthOperator = ModelProcessor.CommonSource.Operator.Equal,
                    HeightValue = heightEqual,
                    WidthValue = widthEqual,
                }
            );
        }
        else if (!widthBigger.IsEmpty())
        {
            return new CurrentSheetSizeFilterVM(
                new CurrentSheetSizeFilterDM
                {
                    HeightOperator = ModelProcessor.CommonSource.Operator.Greater,
                    WidthOperator = ModelProcessor.CommonSource.Operator.Greater,
                    HeightValue = heightBigger,
                    WidthValue = widthBigger,
                }
            );
        }
        else
        {
            // This branch is also the result when no width attribute is set. In that case both
            // values are the parameterless regex values from the fallbacks above.
            return new CurrentSheetSizeFilterVM(
                new CurrentSheetSizeFilterDM
                {
                    HeightOperator = ModelProcessor.CommonSource.Operator.Less,
                    WidthOperator = ModelProcessor.CommonSource.Operator.Less,
                    HeightValue = heightSmaller,
                    WidthValue = widthSmaller,
                }
            );
        }
    }
}

[LegacyFilter("simpRepExists")]
internal sealed class SimpRepExists : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // The simplified representation name is a regex from "simpRepName", with an empty pattern
        // when absent.
        return new SimpRepExistsFilterVM(
            new SimpRepExistsFilterDM
            {
                MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "simpRepName")
                    ?? new(""),
            }
        );
    }
}

[LegacyFilter("stylestateexists")]
internal sealed class Stylestateexists : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // The style state name is a regex from "stylename", with an empty pattern when absent.
        return new StyleStateExistsFilterVM(
            new StyleStateExistsFilterDM
            {
                MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "stylename")
                    ?? new(""),
            }
        );
    }
}

[LegacyFilter("symbolInDrawing")]
internal sealed class SymbolInDrawing : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // The symbol name regex is read from the "currmat" attribute, the same attribute name the
        // layer converter uses for its layer name.
        return new SymbolExistsInDrawingFilterVM(
            new SymbolExistsInDrawingFilterDM
            {
                MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "currmat")
                    ?? new(""),
            }
        );
    }
}

[LegacyFilter("symbolOnDrawing")]
internal sealed class SymbolOnDrawing : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // Builds the same filter type from the same attribute as SymbolInDrawing. The
        // "symbolOnDrawing" and "symbolInDrawing" tags therefore convert to identical filters.
        return new SymbolExistsInDrawingFilterVM(
            new SymbolExistsInDrawingFilterDM
            {
                MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "currmat")
                    ?? new(""),
            }
        );
    }
}
