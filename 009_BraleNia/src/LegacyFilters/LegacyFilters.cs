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

/// <summary>
/// Converts to a model-has-feature filter that needs both conditions at once: the feature name
/// matches "ke" and the feature is flexible.
/// </summary>
[LegacyFilter("keIsFlexible")]
internal sealed class KeIsFlexible : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        ModelHasFeatureFilterDM filter = new()
        {
            FeatureFilter = new AllFeatureFilterDM
            {
                Children =
                    {
                        new NameFeatureFilterDM
                        {
                            // When "ke" is missing, the name matcher uses its default value
                            // instead of failing.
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

/// <summary>
/// Same shape as keIsFlexible, but the second condition tests for suppression instead of
/// flexibility.
/// </summary>
[LegacyFilter("keSuppressed")]
internal sealed class KeSuppressed : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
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
        // Only an explicit false selects the "has items" branch. A missing or unparsable "exists"
        // attribute yields null, and null is treated like true, giving a plain layer-exists
        // filter.
        bool layerDoesNotExist =
            AbsLegacyNode.ConsumeBoolAttribute(filterNode, "exists") is false;

        if (!layerDoesNotExist)
        {
            // The item-count attributes do not apply to an existence check, but they are still
            // consumed so they are not left behind on the node.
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

        // Read and discard the attributes this branch does not use, so no unconsumed attributes
        // are left on the node; "currmat" is ignored when the layer must not exist.
        AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "currmat");
        AbsLegacyNode.ConsumeBoolAttribute(filterNode, "aomi");

        return new LayerHasItemsFilterVM(
            new LayerHasItemsFilterDM
            {
                Operator = AbsLegacyNode.ConsumeStringAttribute(filterNode, "aomisign") switch
                {
                    "=" => ModelProcessor.CommonSource.Operator.Equal,
                    "<" => ModelProcessor.CommonSource.Operator.LessThan,
                    ">" => ModelProcessor.CommonSource.Operator.MoreThan,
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
        ModelSubtypeFilterDM filter = new()
        {
            Subtype =
                AbsLegacyNode.ConsumeIntAttribute(filterNode, "subtype") switch
                {
                    0 => ModelSubtype.Default,
                    1 => ModelSubtype.Assembly,
                    2 => ModelSubtype.Part,
                    3 => ModelSubtype.Drawing,
                    4 => ModelSubtype.Model3D,
                    5 => ModelSubtype.DAW,
                    6 => ModelSubtype.Diagram,
                    7 => ModelSubtype.FBW,
                    8 => ModelSubtype.Filter,
                    9 => ModelSubtype.Harness,
                    10 => ModelSubtype.IVW,
                    11 => ModelSubtype.Panel,
                    12 => ModelSubtype.PCB_Component,
                    13 => ModelSubtype.PCB_Board,
                    14 => ModelSubtype.PCB_Assembly,
                    15 => ModelSubtype.PCB_Via,
                    16 => ModelSubtype.PCB_Pad,
                    17 => ModelSubtype.PCB_Line,
                    18 => ModelSubtype.PCB_Test_Point,
                    19 => ModelSubtype.PCB_Fabrication_Data,
                    20 => ModelSubtype.PCB_Area,
                    21 => ModelSubtype.PCB_Region,
                    22 => ModelSubtype.PCB_Fill,
                    23 => ModelSubtype.Diagram_Symbol,
                    24 => ModelSubtype.Physical_Component2,
                    25 => ModelSubtype.Physical_Specification,
                    26 => ModelSubtype.Connector,
                    27 => ModelSubtype.OEM,
                    28 => ModelSubtype.PCBA,
                    29 => ModelSubtype.Portfolio,
                    30 => ModelSubtype.Embedded_Software,
                    _ => ModelSubtype.Default,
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
        ParameterFilterDM filter = new()
        {
            MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "param") ?? new(""),
            MatchValue = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "value") ?? new(""),
            Epsilon = AbsLegacyNode.ConsumeStringAttribute(filterNode, "epsilon") ?? "",
            Operator = AbsLegacyNode.ConsumeIntAttribute(filterNode, "ncomp") switch
            {
                1 => ModelProcessor.CommonSource.Operator.LessThan,
                2 => ModelProcessor.CommonSource.Operator.Epsilon,
                3 => ModelProcessor.CommonSource.Operator.Equal,
                4 => ModelProcessor.CommonSource.Operator.NotEqual,
                5 => ModelProcessor.CommonSource.Operator.MoreThan,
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
        ParameterTypeFilterDM filter = new()
        {
            MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "param") ?? new(""),
            ParameterType = AbsLegacyNode.ConsumeIntAttribute(filterNode, "ptype") switch
            {
                0 => ParameterType.Text,
                1 => ParameterType.YesNo,
                2 => ParameterType.Numeric,
                3 => ParameterType.Expression,
                _ => ParameterType.Text,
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
        bool relation =
            AbsLegacyNode.ConsumeBoolAttribute(filterNode, "rel") ?? false;
        bool positionalRelation =
            AbsLegacyNode.ConsumeBoolAttribute(filterNode, "posrel") ?? false;

        SolidRelationExistsFilterSearchIn searchIn =
            SolidRelationExistsFilterSearchIn.All;

        // The two flags pick the search scope. Only "rel" gives ConstructionHistory, only "posrel"
        // gives Body, and both or neither keep All.
        if (relation && !positionalRelation)
            searchIn = SolidRelationExistsFilterSearchIn.ConstructionHistory;
        if (positionalRelation && !relation)
            searchIn = SolidRelationExistsFilterSearchIn.Body;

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
        // All six attributes are consumed up front, so the unused groups are still removed from
        // the node whichever branch is returned.
        var widthEqual = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "we") ?? new();
        var widthBigger = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "wb") ?? new();
        var widthSmaller = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "ws") ?? new();
        var heightEqual = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "he") ?? new();
        var heightBigger = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "hb") ?? new();
        var heightSmaller = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "hs") ?? new();

        // Width decides the comparison mode, checked in the order equal, bigger, smaller. Height
        // is taken from the same group even when it is empty. For example, we="210" with he
        // missing gives Equal/Equal with an empty height.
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
                    HeightOperator = ModelProcessor.CommonSource.Operator.MoreThan,
                    WidthOperator = ModelProcessor.CommonSource.Operator.MoreThan,
                    HeightValue = heightBigger,
                    WidthValue = widthBigger,
                }
            );
        }
        else
        {
            return new CurrentSheetSizeFilterVM(
                new CurrentSheetSizeFilterDM
                {
                    HeightOperator = ModelProcessor.CommonSource.Operator.LessThan,
                    WidthOperator = ModelProcessor.CommonSource.Operator.LessThan,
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
        return new SymbolExistsInDrawingFilterVM(
            new SymbolExistsInDrawingFilterDM
            {
                MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "currmat")
                    ?? new(""),
            }
        );
    }
}

/// <summary>
/// Handles the "symbolOnDrawing" tag and converts it to the same filter, reading the same "currmat"
/// attribute as "symbolInDrawing".
/// </summary>
[LegacyFilter("symbolOnDrawing")]
internal sealed class SymbolOnDrawing : AbsLegacyFilter
{
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        return new SymbolExistsInDrawingFilterVM(
            new SymbolExistsInDrawingFilterDM
            {
                MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "currmat")
                    ?? new(""),
            }
        );
    }
}
