/*
 * Converts one legacy XML filter element into a model-has-feature filter view model. A single
 * method builds a ModelHasFeatureFilterDM whose feature filter is an AllFeatureFilterDM, then
 * reads attributes from the element in pairs. A boolean selector such as "featnamesel" decides
 * whether a child criterion is added, and its companion attribute supplies that criterion's value.
 * Name, id, number and type criteria are appended in that fixed order when selected, and an
 * IsFlexibleFeatureFilterDM is appended last in every case. The finished data model is wrapped in
 * a ModelHasFeatureFilterVM, which is what the caller receives.
 */
using System.Xml;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.Filters.ModelHasFeatureFilter;
using BraleNia.Converter;
using ModelProcessor.FeatureFilters.IdFeatureFilter;
using ModelProcessor.FeatureFilters.NumberFeatureFilter;
using ModelProcessor.FeatureFilters.TypeFeatureFilter;
using ModelProcessor.FeatureFilters.IsFlexibleFeatureFilter;
using ModelProcessor.Filters;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessorControls.DataClasses;

namespace BraleNia.LegacyFilters;

/// <summary>
/// The attribute tags this converter with the legacy filter key "keFromType"; the class is internal
/// and sealed, so its only behaviour is the ConvertFilter override below.
/// </summary>
[LegacyFilter("keFromType")]
internal sealed class KeFromType : AbsLegacyFilter
{
    /// <summary>
    /// Works in one pass over filterNode and keeps no state between calls, so each call yields a
    /// fresh data model. Each selected criterion adds exactly one child, which gives the result
    /// between one and five children. For example, suppose featnamesel and feattypesel read as
    /// true, feattype holds 3, and the id and number selectors read as false. The children are then
    /// a name filter, a ROUND type filter and the flexible filter, three in all.
    /// </summary>
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        ModelHasFeatureFilterDM dm = new ModelHasFeatureFilterDM();
        // Every Children.Add below goes through dm.FeatureFilter, so this assignment must come
        // before any of them. The selected criteria are collected as children of this one
        // AllFeatureFilterDM rather than being set on dm directly.
        dm.FeatureFilter = new AllFeatureFilterDM();

        // The "is true" pattern admits only a true result. A false result, or a null where the
        // helper yields a nullable bool, leaves the name criterion out entirely rather than adding
        // it with an empty pattern.
        if (AbsLegacyNode.ConsumeBoolAttribute(filterNode, "featnamesel") is true)
        {
            // When the selector is set but "featname" yields null, the ?? fallback substitutes a
            // default-constructed RegexValue. The name child is therefore still added and
            // MatchName is never null.
            dm.FeatureFilter.Children.Add(new NameFeatureFilterDM
            {
                MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "featname") ?? new RegexValue()
            });
        }
        
        // This uses the same selector rule as the name criterion: only a true "featidsel" adds an
        // id child. The id child goes after any name child, so the order of the children follows
        // the order of these blocks.
        if (AbsLegacyNode.ConsumeBoolAttribute(filterNode, "featidsel") is true)
        {
            // The id is kept as the raw attribute string with no parsing or validation. A missing
            // "featid" becomes an empty string through the ?? fallback, so Id is never null.
            dm.FeatureFilter.Children.Add(new IdFeatureFilterDM
            {
                Id = AbsLegacyNode.ConsumeStringAttribute(filterNode, "featid") ?? ""
            });
        }
        
        // A true "featnumsel" adds the number criterion. It is appended after the name and id
        // children whenever those are selected as well.
        if (AbsLegacyNode.ConsumeBoolAttribute(filterNode, "featnumsel") is true)
        {
            // Number is a string property, so "featnum" is copied as text and is never converted
            // to an integer here. A null from the helper becomes an empty string, which keeps
            // Number non-null in the same way as Id.
            dm.FeatureFilter.Children.Add(new NumberFeatureFilterDM
            {
                Number = AbsLegacyNode.ConsumeStringAttribute(filterNode, "featnum") ?? ""
            });
        }
        
        // The type criterion reads "feattype" as an integer and maps it through the switch below.
        // The table covers every integer from 0 to 247 with one arm each, in order. For example, a
        // stored 13 becomes DATUM_PLANE and 247 becomes WELD_COMBINE. Only the type child relies
        // on an integer conversion; the other three criteria take their values as text or a
        // RegexValue.
        if (AbsLegacyNode.ConsumeBoolAttribute(filterNode, "feattypesel") is true)
        {
            // The legacy type codes are positional: each integer picks the FeatureType at that
            // position in this table, so an entry must never be renumbered or reordered. Any value
            // with no matching arm falls to the discard arm and becomes FeatureType.TURN (the
            // member at position 28). That includes a negative or out-of-range number and whatever
            // ConsumeIntAttribute returns when "feattype" is absent or unreadable. For example, a
            // stored 300 converts to TURN rather than failing.
            dm.FeatureFilter.Children.Add(new TypeFeatureFilterDM
            {
                FilterType = AbsLegacyNode.ConsumeIntAttribute(filterNode, "feattype") switch
                {
                    0 => FeatureType.FIRST,
                    1 => FeatureType.HOLE,
                    2 => FeatureType.SHAFT,
                    3 => FeatureType.ROUND,
                    4 => FeatureType.CHAMFER,
                    5 => FeatureType.SLOT,
                    6 => FeatureType.CUT,
                    7 => FeatureType.PROTRUSION,
                    8 => FeatureType.NECK,
                    9 => FeatureType.FLANGE,
                    10 => FeatureType.RIB,
                    11 => FeatureType.EAR,
                    12 => FeatureType.DOME,
                    13 => FeatureType.DATUM_PLANE,
                    14 => FeatureType.LOC_PUSH,
                    15 => FeatureType.UDF,
                    16 => FeatureType.DATUM_AXIS,
                    17 => FeatureType.DRAFT,
                    18 => FeatureType.SHELL,
                    19 => FeatureType.DOME2,
                    20 => FeatureType.CORNER_CHAMFER,
                    21 => FeatureType.DATUM_POINT,
                    22 => FeatureType.IMPORT,
                    23 => FeatureType.COSMETIC,
                    24 => FeatureType.ETCH,
                    25 => FeatureType.MERGE,
                    26 => FeatureType.MOLD,
                    27 => FeatureType.SAW,
                    28 => FeatureType.TURN,
                    29 => FeatureType.MILL,
                    30 => FeatureType.DRILL,
                    31 => FeatureType.OFFSET,
                    32 => FeatureType.DATUM_SURFACE,
                    33 => FeatureType.REPLACE_SURFACE,
                    34 => FeatureType.GROOVE,
                    35 => FeatureType.PIPE,
                    36 => FeatureType.DATUM_QUILT,
                    37 => FeatureType.ASSEMBLY_CUT,
                    38 => FeatureType.UDFTHREAD,
                    39 => FeatureType.CURVE,
                    40 => FeatureType.SURFACE_MODEL,
                    41 => FeatureType.WALL,
                    42 => FeatureType.BEND,
                    43 => FeatureType.UNBEND,
                    44 => FeatureType.SHEETMETAL_CUT,
                    45 => FeatureType.FORM,
                    46 => FeatureType.THICKEN,
                    47 => FeatureType.BEND_BACK,
                    48 => FeatureType.UDFNOTCH,
                    49 => FeatureType.UDFPUNCH,
                    50 => FeatureType.INTERNAL_UDF,
                    51 => FeatureType.SPLIT_SURFACE,
                    52 => FeatureType.GRAPH,
                    53 => FeatureType.SMMFGPUNCH,
                    54 => FeatureType.SMMFGCUT,
                    55 => FeatureType.FLATTEN,
                    56 => FeatureType.SET,
                    57 => FeatureType.VDA,
                    58 => FeatureType.SMMFGFORM,
                    59 => FeatureType.SHEETMETAL_PUNCH_POINT,
                    60 => FeatureType.LIP,
                    61 => FeatureType.MANUAL_MILL,
                    62 => FeatureType.MFGGATHER,
                    63 => FeatureType.MFGTRIM,
                    64 => FeatureType.MFGUSE_VOLUME,
                    65 => FeatureType.CABLE_LOCATION,
                    66 => FeatureType.CABLE_SEGMENT,
                    67 => FeatureType.CABLE,
                    68 => FeatureType.COORD_SYS,
                    69 => FeatureType.CHANNEL,
                    70 => FeatureType.AREA_NIBBLE,
                    71 => FeatureType.PATCH,
                    72 => FeatureType.PLY,
                    73 => FeatureType.CORE,
                    74 => FeatureType.EXTRACT,
                    75 => FeatureType.MFGREFINE,
                    76 => FeatureType.SILHOUETTE_TRIM,
                    77 => FeatureType.SPLIT,
                    78 => FeatureType.EXTEND,
                    79 => FeatureType.SOLIDIFY,
                    80 => FeatureType.INTERSECT,
                    81 => FeatureType.ATTACH,
                    82 => FeatureType.CROSS_SECTION,
                    83 => FeatureType.UDFZONE,
                    84 => FeatureType.UDFCLAMP,
                    85 => FeatureType.DRILL_GROUP,
                    86 => FeatureType.ISEGMENT,
                    87 => FeatureType.CABLE_COSMETIC,
                    88 => FeatureType.SPOOL,
                    89 => FeatureType.COMPONENT,
                    90 => FeatureType.MFGMERGE,
                    91 => FeatureType.FIXTURE_SETUP,
                    92 => FeatureType.FLAT_PAT,
                    93 => FeatureType.CONT_MAP,
                    94 => FeatureType.EXP_RATIO,
                    95 => FeatureType.RIP,
                    96 => FeatureType.OPERATION,
                    97 => FeatureType.WORKCELL,
                    98 => FeatureType.CUT_MOTION,
                    99 => FeatureType.CUSTOMIZE,
                    100 => FeatureType.DRV_TOOL_SKETCH,
                    101 => FeatureType.DRV_TOOL_EDGE,
                    102 => FeatureType.DRV_TOOL_CURVE,
                    103 => FeatureType.DRV_TOOL_SURF,
                    104 => FeatureType.MATERIAL_REMOVAL,
                    105 => FeatureType.TORUS,
                    106 => FeatureType.PIPE_SET_START,
                    107 => FeatureType.PIPE_POINT_TO_POINT,
                    108 => FeatureType.PIPE_EXTEND,
                    109 => FeatureType.PIPE_TRIM,
                    110 => FeatureType.PIPE_FOLLOW,
                    111 => FeatureType.PIPE_JOIN,
                    112 => FeatureType.AUXILIARY,
                    113 => FeatureType.PIPE_LINE,
                    114 => FeatureType.LINE_STOCK,
                    115 => FeatureType.SOLID_PIPE,
                    116 => FeatureType.BULK_OBJECT,
                    117 => FeatureType.SHRINKAGE,
                    118 => FeatureType.PIPE_JOINT,
                    119 => FeatureType.PIPE_BRANCH,
                    120 => FeatureType.DRV_TOOL_TWO_CNTR,
                    121 => FeatureType.SUB_HARNESS,
                    122 => FeatureType.SHEETMETAL_OPTIMIZE,
                    123 => FeatureType.DECLARE,
                    124 => FeatureType.SHEETMETAL_POPULATE,
                    125 => FeatureType.OPERATION_COMPONENT,
                    126 => FeatureType.MEASURE,
                    127 => FeatureType.DRAFT_LINE,
                    128 => FeatureType.REMOVE_SURFACES,
                    129 => FeatureType.RIBBON_CABLE,
                    130 => FeatureType.ATTACH_VOLUME,
                    131 => FeatureType.BLD_OPERATION,
                    132 => FeatureType.UDFWORK_REGION,
                    133 => FeatureType.SPINAL_BEND,
                    134 => FeatureType.TWIST,
                    135 => FeatureType.FREE_FORM,
                    136 => FeatureType.ZONE,
                    137 => FeatureType.WELDING_ROD,
                    138 => FeatureType.WELD_FILLET,
                    139 => FeatureType.WELD_GROOVE,
                    140 => FeatureType.WELD_PLUG_SLOT,
                    141 => FeatureType.WELD_SPOT,
                    142 => FeatureType.SHEETMETAL_SHEAR,
                    143 => FeatureType.RIBBON_PATH,
                    144 => FeatureType.RIBBON_EXTEND,
                    145 => FeatureType.ASSEMBLY_CUT_COPY,
                    146 => FeatureType.DEFORM_AREA,
                    147 => FeatureType.RIBBON_SOLID,
                    148 => FeatureType.FLAT_RIBBON_SEGMENT,
                    149 => FeatureType.POSITION_FOLD,
                    150 => FeatureType.SPRING_BACK,
                    151 => FeatureType.BEAM_SECTION,
                    152 => FeatureType.SHRINK_DIM,
                    153 => FeatureType.THREAD,
                    154 => FeatureType.SHEETMETAL_CONVERSION,
                    155 => FeatureType.CMMMEASURE_STEP,
                    156 => FeatureType.CMMCONSTR,
                    157 => FeatureType.CMMVERIFY,
                    158 => FeatureType.CAV_SCAN_SET,
                    159 => FeatureType.CAV_FIT,
                    160 => FeatureType.CAV_DEVIATION,
                    161 => FeatureType.SHEETMETAL_ZONE,
                    162 => FeatureType.SHEETMETAL_CLAMP,
                    163 => FeatureType.PROCESS_STEP,
                    164 => FeatureType.EDGE_BEND,
                    165 => FeatureType.DRV_TOOL_PROFILE,
                    166 => FeatureType.EXPLODE_LINE,
                    167 => FeatureType.GEOM_COPY,
                    168 => FeatureType.ANALYSIS,
                    169 => FeatureType.WATER_LINE,
                    170 => FeatureType.UDFRMDT,
                    171 => FeatureType.VOL_SPLIT,
                    172 => FeatureType.WELD_EDGE_PREP,
                    173 => FeatureType.SMMFGOFFSET,
                    174 => FeatureType.SMMFGMATERIAL_REMOVE,
                    175 => FeatureType.SMMFGCOSMETIC,
                    176 => FeatureType.SMMFGAPPROACH,
                    177 => FeatureType.SMMFGSLOT,
                    178 => FeatureType.SMMFGSHAPE,
                    179 => FeatureType.IPMQUILT,
                    180 => FeatureType.USER,
                    181 => FeatureType.GROUP_HEAD,
                    182 => FeatureType.DRVD,
                    183 => FeatureType.SMT_CRN_REL,
                    184 => FeatureType.SLDBEND,
                    185 => FeatureType.FLATQLT,
                    186 => FeatureType.DRV_TOOL_TURN,
                    187 => FeatureType.HULL_PLATE,
                    188 => FeatureType.HULL_HOLE,
                    189 => FeatureType.HULL_CUTOUT,
                    190 => FeatureType.HULL_STIFFENER,
                    191 => FeatureType.HULL_BEAM,
                    192 => FeatureType.HULL_ENDCUT,
                    193 => FeatureType.HULL_WLD_FLANGE,
                    194 => FeatureType.HULL_COLLAR,
                    195 => FeatureType.HULL_DRAW,
                    196 => FeatureType.HULL_BRACKET,
                    197 => FeatureType.HULL_FOLDED_FLG,
                    198 => FeatureType.FR_SYS,
                    199 => FeatureType.HULL_COMPT,
                    200 => FeatureType.REFERENCE,
                    201 => FeatureType.SHELL_EXP,
                    202 => FeatureType.FREEFORM,
                    203 => FeatureType.KERNEL,
                    204 => FeatureType.WELD_PROCESS,
                    205 => FeatureType.HULL_REP_TMP,
                    206 => FeatureType.INSULATION,
                    207 => FeatureType.SLD_PIP_INSUL,
                    208 => FeatureType.SMT_EXTRACT,
                    209 => FeatureType.ASSY_MERGE,
                    210 => FeatureType.DS_OPTIMIZE,
                    211 => FeatureType.COMP_INTERFACE,
                    212 => FeatureType.OLE,
                    213 => FeatureType.TERMINATOR,
                    214 => FeatureType.WELD_NOTCH,
                    215 => FeatureType.ASSY_WELD_NOTCH,
                    216 => FeatureType.ROUTE_MANAGER,
                    217 => FeatureType.HULL_WELD_NOTCH,
                    218 => FeatureType.SMM_SLIT,
                    219 => FeatureType.SMM_HOLE,
                    220 => FeatureType.SMM_NEST,
                    221 => FeatureType.SMM_GROOVE,
                    222 => FeatureType.SMM_ETCH,
                    223 => FeatureType.ROUTE_PATH,
                    224 => FeatureType.HULL_SPLIT_BOUND,
                    225 => FeatureType.SUPERQUILT,
                    226 => FeatureType.MOLD_SLIDER,
                    227 => FeatureType.HULL_PAD,
                    228 => FeatureType.ROUTE_SPOOL,
                    229 => FeatureType.GLOBAL_MODEL,
                    230 => FeatureType.HULL_MITRE,
                    231 => FeatureType.HULL_SLOTCUT,
                    232 => FeatureType.PATTERN,
                    233 => FeatureType.PATTERN_HEAD,
                    234 => FeatureType.FLEX_MUTATOR,
                    235 => FeatureType.ANNOTATION,
                    236 => FeatureType.GRANITE_REMOVE_SRFS,
                    237 => FeatureType.GRANITE_TAPER_EXTR,
                    238 => FeatureType.GRANITE_TOOL_COMP,
                    239 => FeatureType.STYLE,
                    240 => FeatureType.GENERAL_MERGE,
                    241 => FeatureType.DAMPER,
                    242 => FeatureType.SPRING,
                    243 => FeatureType.AUTO_ROUND,
                    244 => FeatureType.DESIGNATED_AREA,
                    245 => FeatureType.REMOVE_SURFACE,
                    246 => FeatureType.ARTWORK,
                    247 => FeatureType.WELD_COMBINE,
                    _ => FeatureType.TURN
                }
            });
        }

        AbsLegacyNode.ConsumeIntAttribute(filterNode, "nameOrId");
        // This child is added whatever the attributes say and carries only its default property
        // values. A converted filter therefore always has at least this one child, even when no
        // selector reads as true, and it is always the last child.
        dm.FeatureFilter.Children.Add(new IsFlexibleFeatureFilterDM());
        
        // The view model is built from the completed data model after all children are in place.
        // The caller receives it through the AbsFilterVM return type.
        return new ModelHasFeatureFilterVM(dm);
    }
}
