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
/// The string passed to LegacyFilter is the legacy filter name this converter is keyed by. Renaming
/// it would stop existing saved filters of that kind from reaching this class.
/// </summary>
[LegacyFilter("keFromType")]
internal sealed class KeFromType : AbsLegacyFilter
{
    /// <summary>
    /// Builds a "model has a matching feature" filter from a legacy keFromType node. Each legacy
    /// criterion that was switched on becomes one child of an AllFeatureFilterDM, so the new filter
    /// matches only features that satisfy every enabled criterion at once. Children are added in a
    /// fixed order: name, id, number, type, and finally the flexible check. Each attribute is read
    /// through a Consume* helper, and each is read at most once.
    /// </summary>
    public override AbsFilterVM ConvertFilter(XmlElement filterNode)
    {
        // The feature filter is created fresh for each call, so no child list is shared between
        // converted filters.
        ModelHasFeatureFilterDM dm = new ModelHasFeatureFilterDM();
        dm.FeatureFilter = new AllFeatureFilterDM();

        // The "is true" pattern treats a missing or unparsable flag the same as false. A nullable
        // bool that is null fails the pattern, so only an explicit true adds the criterion. The
        // value attribute is read only inside the branch, so "featname" stays unconsumed when the
        // flag is off.
        if (AbsLegacyNode.ConsumeBoolAttribute(filterNode, "featnamesel") is true)
        {
            // If the flag is on but "featname" is missing, the rule falls back to a default
            // RegexValue instead of being dropped. The child still exists, which keeps the number
            // of children equal to the number of enabled flags.
            dm.FeatureFilter.Children.Add(new NameFeatureFilterDM
            {
                MatchName = AbsLegacyNode.ConsumeRegexValueAttribute(filterNode, "featname") ?? new RegexValue()
            });
        }
        
        // Same flag rule as the name criterion. Only an explicit true adds an id child, and
        // "featid" is read only in that case.
        if (AbsLegacyNode.ConsumeBoolAttribute(filterNode, "featidsel") is true)
        {
            // A selected id with no "featid" value becomes an empty string rather than null. The
            // child is kept even then.
            dm.FeatureFilter.Children.Add(new IdFeatureFilterDM
            {
                Id = AbsLegacyNode.ConsumeStringAttribute(filterNode, "featid") ?? ""
            });
        }
        
        // Same flag rule as the name criterion. "featnum" is read only when the number criterion
        // was switched on.
        if (AbsLegacyNode.ConsumeBoolAttribute(filterNode, "featnumsel") is true)
        {
            // The number is carried over as text, not parsed here. A missing value becomes an
            // empty string and still produces a child.
            dm.FeatureFilter.Children.Add(new NumberFeatureFilterDM
            {
                Number = AbsLegacyNode.ConsumeStringAttribute(filterNode, "featnum") ?? ""
            });
        }
        
        // Same flag rule as the other criteria. The numeric "feattype" code is consumed only when
        // the type criterion was switched on.
        if (AbsLegacyNode.ConsumeBoolAttribute(filterNode, "feattypesel") is true)
        {
            // The legacy type codes are positional: each integer picks the FeatureType at that
            // position in this table, so an entry must never be renumbered or reordered. Any value
            // with no matching arm falls to the discard arm and becomes FeatureType.DIPOLE. That
            // includes a negative or out-of-range number and whatever ConsumeIntAttribute returns
            // when "feattype" is absent or unreadable. For example, a stored 300 converts to
            // DIPOLE rather than failing. Codes 78 and 247 both yield IRON_MODE, so after
            // conversion those two legacy values can no longer be told apart.
            dm.FeatureFilter.Children.Add(new TypeFeatureFilterDM
            {
                FilterType = AbsLegacyNode.ConsumeIntAttribute(filterNode, "feattype") switch
                {
                    0 => FeatureType.AMBIENT_OCCLUSION,
                    1 => FeatureType.ANIMATION,
                    2 => FeatureType.ARRAY,
                    3 => FeatureType.ARRAY_EX,
                    4 => FeatureType.ASSEMBLY,
                    5 => FeatureType.ASSEMBLY_INSTANCE,
                    6 => FeatureType.ATTACHMENT_POINTS,
                    7 => FeatureType.BACKGROUND,
                    8 => FeatureType.BENDING_MOMENT_DIAGRAM,
                    9 => FeatureType.BILLBOARD,
                    10 => FeatureType.BILLBOARD_EX,
                    11 => FeatureType.BOUNDING_BOX,
                    12 => FeatureType.CAMERA,
                    13 => FeatureType.CAM_PATH,
                    14 => FeatureType.CAM_PATH_INTERACT,
                    15 => FeatureType.CLEAR_ZBUFFER,
                    16 => FeatureType.CLIPPING_BOX,
                    17 => FeatureType.CLIPPING_SHAPE,
                    18 => FeatureType.COLOR_LEGEND,
                    19 => FeatureType.COLOR_MAP,
                    20 => FeatureType.COLOR_MAP_ADVANCED,
                    21 => FeatureType.COMPOUND,
                    22 => FeatureType.COORD_SYS_ORIGIN,
                    23 => FeatureType.COORD_SYS_TRIAD,
                    24 => FeatureType.CUSTOMIZED,
                    25 => FeatureType.DEFORMATION,
                    26 => FeatureType.DIAL,
                    27 => FeatureType.DIFFUSE,
                    28 => FeatureType.DIPOLE,
                    29 => FeatureType.DIPOLE_FIELD,
                    30 => FeatureType.DISPLACEMENT_VECTORS,
                    31 => FeatureType.DOT_SCALAR,
                    32 => FeatureType.DOT_TENSOR3D,
                    33 => FeatureType.DRILLING_DISC,
                    34 => FeatureType.DYNAMIC_TEXT,
                    35 => FeatureType.DYNAMIC_TEXT_INTERACT,
                    36 => FeatureType.EDGES,
                    37 => FeatureType.ENCRYPTION,
                    38 => FeatureType.EXPLOSION,
                    39 => FeatureType.EXPLOSION_INTERACT,
                    40 => FeatureType.EXTERN,
                    41 => FeatureType.EXTRA_RIBBONS,
                    42 => FeatureType.FISSURE,
                    43 => FeatureType.FISSURE_INTERACT,
                    44 => FeatureType.FLEXIBLE,
                    45 => FeatureType.FLOW_FIELD,
                    46 => FeatureType.FLOW_LINES,
                    47 => FeatureType.FORCE_ARROW,
                    48 => FeatureType.FORCE_INVERT,
                    49 => FeatureType.FORCE_INVERT_INTERACT,
                    50 => FeatureType.FOREGROUND,
                    51 => FeatureType.FRACT_DAMAGE,
                    52 => FeatureType.FRACT_DAMAGE_INTERACT,
                    53 => FeatureType.FX,
                    54 => FeatureType.GAUGE_DAMAGE,
                    55 => FeatureType.GAUGE_DAMAGE_INTERACT,
                    56 => FeatureType.GAUGE_DAMAGE_TORCH,
                    57 => FeatureType.GAUGE_LCF,
                    58 => FeatureType.GAUGE_LCF_INTERACT,
                    59 => FeatureType.GAUGE_PROBLEM_RAY,
                    60 => FeatureType.GROUP,
                    61 => FeatureType.GROUP_INTERACT,
                    62 => FeatureType.GROUP_REF_COORD_SYS,
                    63 => FeatureType.GROUP_REFERENCE,
                    64 => FeatureType.GROUP_VISIBILITY,
                    65 => FeatureType.HISTORY_CURVE,
                    66 => FeatureType.HISTORY_CURVE_COORD_SYS,
                    67 => FeatureType.ICON,
                    68 => FeatureType.ICON_FIX,
                    69 => FeatureType.ICON_FIX_INTERACT,
                    70 => FeatureType.ICON_INTERACT,
                    71 => FeatureType.IGNORE_SELECTION,
                    72 => FeatureType.IMAGE,
                    73 => FeatureType.INCIDENCE_ANGLE,
                    74 => FeatureType.INTERFACE,
                    75 => FeatureType.INTERNAL_TENSION,
                    76 => FeatureType.INVERT,
                    77 => FeatureType.INVERT_ZBUFFER,
                    78 => FeatureType.IRON_MODE,
                    79 => FeatureType.ISO_CONTOURS,
                    80 => FeatureType.ISO_STATES,
                    81 => FeatureType.ISO_STATES_ADVANCED,
                    82 => FeatureType.ISO_STATES_INTERACT,
                    83 => FeatureType.ISO_SURFACES,
                    84 => FeatureType.ISO_VOLUMES,
                    85 => FeatureType.ISO_VOLUMES_DEPTH,
                    86 => FeatureType.ISO_VOLUMES_INTERACT,
                    87 => FeatureType.ISO_VOLUMES_LINES,
                    88 => FeatureType.ISO_VOLUMES_LINES_INACT,
                    89 => FeatureType.ISO_VOLUMES_PLUS,
                    90 => FeatureType.KE_PRINT,
                    91 => FeatureType.LABEL,
                    92 => FeatureType.LABEL_MARKER,
                    93 => FeatureType.LEGEND,
                    94 => FeatureType.LEGEND_ADVANCED,
                    95 => FeatureType.LEGEND_BACKGROUND,
                    96 => FeatureType.LINK,
                    97 => FeatureType.LOAD_DECORATION_FEATURE,
                    98 => FeatureType.LOCAL_COORD_SYS,
                    99 => FeatureType.LOCAL_COORD_SYS_LOD,
                    100 => FeatureType.LOD,
                    101 => FeatureType.LOD_GROUP,
                    102 => FeatureType.LOD_LIMIT,
                    103 => FeatureType.LOD_LIMIT_MARKER,
                    104 => FeatureType.LOW_FREQUENCY,
                    105 => FeatureType.MATERIAL,
                    106 => FeatureType.MODEL,
                    107 => FeatureType.MODEL_BODY,
                    108 => FeatureType.MODEL_FILE_SELECTOR,
                    109 => FeatureType.MODEL_FILE_SELECTOR_INTERACT,
                    110 => FeatureType.MODEL_OFFSET,
                    111 => FeatureType.MODEL_OFFSET_CONTROL,
                    112 => FeatureType.MODE_FORM,
                    113 => FeatureType.MODE_FORM_INTERACT,
                    114 => FeatureType.MODE_FORM_TORCH,
                    115 => FeatureType.MODE_FORM_TORCH_INTERACT,
                    116 => FeatureType.MODE_FORM_VISUALIZATION,
                    117 => FeatureType.MODE_FORM_VISUALIZATION2,
                    118 => FeatureType.MODE_FORM_VISUALIZATION3,
                    119 => FeatureType.MODE_FORM_VIZ_INTERACT,
                    120 => FeatureType.MODEL_VISIBILITY,
                    121 => FeatureType.MOTION_BLUR,
                    122 => FeatureType.MOTION_PATH,
                    123 => FeatureType.MOTION_PATH_INTERACT,
                    124 => FeatureType.MOVIE,
                    125 => FeatureType.MULTI_ISO_SURFACES,
                    126 => FeatureType.MULTI_ISO_VOLUMES,
                    127 => FeatureType.NAVIGATION_SENSITIVITY,
                    128 => FeatureType.NAV_BALL,
                    129 => FeatureType.NAV_BALL_VISUALIZATION,
                    130 => FeatureType.NONE,
                    131 => FeatureType.OUTLINES,
                    132 => FeatureType.PERTURBATION,
                    133 => FeatureType.PERTURBATION_FIELD,
                    134 => FeatureType.POINTS,
                    135 => FeatureType.PROBLEM_RAY,
                    136 => FeatureType.PROCEDURE_FEATURE,
                    137 => FeatureType.PYRAMID,
                    138 => FeatureType.PYRAMID_INTERACT,
                    139 => FeatureType.RATING_BAR,
                    140 => FeatureType.ROTATE,
                    141 => FeatureType.SCALAR_AMBIENT_OCCLUSION,
                    142 => FeatureType.SCALAR_AMBIENT_OCCLUSION_INTERACT,
                    143 => FeatureType.SCALAR_DIFFUSE,
                    144 => FeatureType.SCALAR_DIFFUSE_INTERACT,
                    145 => FeatureType.SCALAR_RAMP,
                    146 => FeatureType.SCALAR_RAMP_INTERACT,
                    147 => FeatureType.SELECTION,
                    148 => FeatureType.SHADOW,
                    149 => FeatureType.SIMPLE_PROJECT_LABEL,
                    150 => FeatureType.SIMPLE_VIDEO,
                    151 => FeatureType.SLICE,
                    152 => FeatureType.SLIDE_PASTE,
                    153 => FeatureType.SPINBOX,
                    154 => FeatureType.SPINBOX_INTERACT,
                    155 => FeatureType.STELLAR_A,
                    156 => FeatureType.STELLAR_B,
                    157 => FeatureType.STELLAR_C,
                    158 => FeatureType.STEREO_MIRROR,
                    159 => FeatureType.STREAM_OPTIONS,
                    160 => FeatureType.STREAM_RAYS,
                    161 => FeatureType.STREAM_RIBBONS,
                    162 => FeatureType.STREAM_VORTEX,
                    163 => FeatureType.SWITCH,
                    164 => FeatureType.SWITCH_REF_COORD_SYS,
                    165 => FeatureType.SWITCH_REFERENCE,
                    166 => FeatureType.SWITCH_VISIBILITY,
                    167 => FeatureType.TEXT,
                    168 => FeatureType.TEXT_MARKER,
                    169 => FeatureType.TEXT_MARKER_FIXED,
                    170 => FeatureType.TEXT_MARKER_FIX,
                    171 => FeatureType.TIFF_TEXTURES,
                    172 => FeatureType.TIME_FUNCTION,
                    173 => FeatureType.TORCH_FORCE_VECTOR,
                    174 => FeatureType.TORCH_PB_DIAGRAM,
                    175 => FeatureType.TORCH_PERTURBATION_VECTOR,
                    176 => FeatureType.TORCH_SCALAR,
                    177 => FeatureType.TORCH_SCALAR_MARKER,
                    178 => FeatureType.TORCH_SCALAR_MARKER_INACTIVE,
                    179 => FeatureType.TORCH_SCALAR_PIN,
                    180 => FeatureType.TORCH_SCALAR_VALUES,
                    181 => FeatureType.TORCH_VECTOR,
                    182 => FeatureType.TORCH_VECTOR_PIN,
                    183 => FeatureType.TORPEDO,
                    184 => FeatureType.TORPEDO_INTERACT,
                    185 => FeatureType.TOOL_TIPS,
                    186 => FeatureType.TRACE_LINES,
                    187 => FeatureType.TRACE_PLANES,
                    188 => FeatureType.TRACE_VOLUMES,
                    189 => FeatureType.TRACE_VOLUMES_MARKER,
                    190 => FeatureType.TRACE_VOLUMES_MARKER_INACT,
                    191 => FeatureType.TRACE_VOLUMES_PIN,
                    192 => FeatureType.TRACE_VOLUMES_TEXT,
                    193 => FeatureType.TRACE_VOLUMES_TEXT_INACTIVE,
                    194 => FeatureType.TRACE_VOLUMES_VALUE,
                    195 => FeatureType.TRACE_VOLUMES_VALUE_INACT,
                    196 => FeatureType.TRANSLUCENCY,
                    197 => FeatureType.TRASH,
                    198 => FeatureType.UTIL_CHECK_CELLS,
                    199 => FeatureType.UTIL_CHECK_SURFACE,
                    200 => FeatureType.UTIL_EXPLORE_ONLY_MODELS,
                    201 => FeatureType.UTIL_FIXED,
                    202 => FeatureType.UTIL_INSPECT_ENTITIES,
                    203 => FeatureType.UTIL_INSPECT_FEATURE,
                    204 => FeatureType.UTIL_INSPECT_GRAPHICS,
                    205 => FeatureType.UTIL_INSPECT_GROUPS,
                    206 => FeatureType.UTIL_MODEL_INFO,
                    207 => FeatureType.UTIL_OBJECT_INFO,
                    208 => FeatureType.UTIL_QUALITY_AUDIT_ASM,
                    209 => FeatureType.UTIL_QUALITY_AUDIT_SHELL,
                    210 => FeatureType.UTIL_QUALITY_AUDIT_SOLID,
                    211 => FeatureType.UTIL_QUALITY_AUDIT_STL,
                    212 => FeatureType.UTIL_VARIABLE_INFO,
                    213 => FeatureType.VECTOR_FLOW_FIELD,
                    214 => FeatureType.VELOCITY_VECTORS,
                    215 => FeatureType.VIDEO,
                    216 => FeatureType.VR_AUDIO,
                    217 => FeatureType.VR_SOLID,
                    218 => FeatureType.VR_WIRE_FRAME,
                    219 => FeatureType.WAV_FILE,
                    220 => FeatureType.WHEELS,
                    221 => FeatureType.WHEELS_INTERACT,
                    222 => FeatureType.WHEELS_INTERACT_WIH,
                    223 => FeatureType.WHEELS_MARKER,
                    224 => FeatureType.WHEELS_MARKER_INACT,
                    225 => FeatureType.WHEELS_PIN,
                    226 => FeatureType.WHEELS_PIN_INACT,
                    227 => FeatureType.WHEELS_PIN_WIH,
                    228 => FeatureType.WHEELS_WIH,
                    229 => FeatureType.WHEEL_VISIBILITY,
                    230 => FeatureType.WRAP_FUNCTION,
                    231 => FeatureType.UTIL_INSPECT_FEATURE_INFO,
                    232 => FeatureType.ENHANCE_RGB,
                    233 => FeatureType.ORIENTED_CYLINDER,
                    234 => FeatureType.DISTANCE_TO_BORDER,
                    235 => FeatureType.STROKES,
                    236 => FeatureType.DIPOLE_INTERACT,
                    237 => FeatureType.ORIENTED_RECTANGLE,
                    238 => FeatureType.KE_SYNC_AGENT,
                    239 => FeatureType.ODRIVE,
                    240 => FeatureType.SWING_TO,
                    241 => FeatureType.ALL,
                    242 => FeatureType.MODE_FORM_IH_INTERACT,
                    243 => FeatureType.IMAGE_DEVIATION,
                    244 => FeatureType.DRILLING_SEQ,
                    245 => FeatureType.ACTION_REF,
                    246 => FeatureType.OVALS,
                    247 => FeatureType.IRON_MODE,
                    _ => FeatureType.DIPOLE
                }
            });
        }

        // "nameOrId" is read only so it counts as consumed; its value is discarded and has no
        // effect on the result. Removing this call would leave that attribute unread on every
        // converted node.
        AbsLegacyNode.ConsumeIntAttribute(filterNode, "nameOrId");
        // An IsFlexibleFeatureFilterDM is always appended, whatever the legacy flags say, and it
        // is always the last child. Since every child sits under the AllFeatureFilterDM, every
        // converted filter therefore also requires this condition. A node with all four selection
        // flags off still yields a filter with exactly this one child.
        dm.FeatureFilter.Children.Add(new IsFlexibleFeatureFilterDM());
        
        // The data model is fully built before it is handed to the view model, so every child
        // added above is already present when the view model receives it.
        return new ModelHasFeatureFilterVM(dm);
    }
}
