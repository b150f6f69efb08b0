/*
 * Converts a legacy XML task node into typed settings by "consuming" it: each helper reads an
 * attribute or a group of child elements and removes from the node whatever it parsed
 * successfully. Anything still on the node afterwards was not understood. CollectDiagnostics turns
 * those leftovers into diagnostics, together with the problems that the subnode helpers pushed
 * onto the per-instance stack. A derived converter should therefore run all its Consume calls
 * first and enumerate CollectDiagnostics last; if the order is reversed, handled attributes are
 * reported as unmatched. The static helpers cannot reach the stack, so they report bad input by
 * throwing instead.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.FeatureFilters;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;

namespace BraleNia.Converter;

/// <summary>
/// Base class for legacy XML node.
/// </summary>
public abstract class AbsLegacyNode
{
    /// <summary>
    /// Collects regex values from child elements named subnodeName whose attributes follow the
    /// pattern nameKey, separator, index, such as name_0 and name_1. Values are added in attribute
    /// order, not index order, so name_2 followed by name_0 adds the name_2 value first. The index
    /// only has to parse as an int and is otherwise unused. Each accepted value goes through
    /// FromImportedRegex.
    /// </summary>
    protected void ConsumeAllSubnodes(
        in ObservableCollection<RegexValue> collection,
        XmlElement taskNode,
        string subnodeName,
        string nameKey = "name",
        char separator = '_'
    )
    {
        // Removal is deferred to the second loop because removing a child while enumerating the
        // live ChildNodes list would change the list being walked.
        List<XmlNode> nodesToRemove = [];
        foreach (XmlNode child in taskNode.ChildNodes)
        {
            // Text, comment and whitespace nodes are skipped here and are also ignored later by
            // CollectDiagnostics.
            if (child is not XmlElement subnode) continue;
            // The element-name match is ordinal and case-sensitive, so "Name" does not match
            // "name".
            if (!subnode.Name.Equals(subnodeName, StringComparison.Ordinal)) continue;
            bool added = false;
            foreach (XmlAttribute attr in subnode.Attributes)
            {
                if (attr.Name is null) continue;
                if (attr.Value is null) continue;
                // With the defaults the required prefix is "name_". Attributes without it are
                // skipped silently; if their subnode is removed, they go with it.
                if (!attr.Name.StartsWith($"{nameKey}{separator}", StringComparison.Ordinal)) continue;
                string[] nameSplit = attr.Name.Split(separator);
                // Only the last segment is checked, so "name_x_3" splits into ["name","x","3"] and
                // is accepted with index 3.
                string end = nameSplit[^1];
                // int.TryParse also accepts a sign and surrounding whitespace, so "name_-1"
                // passes. "name_a" fails and is reported as an unmatched attribute instead of
                // being added.
                if (!int.TryParse(end, out int _))
                {
                    PushDiagnostics(new UnmatchedXmlAttribute
                    {
                        AttributeName = attr.Name,
                        AttributeValue = attr.Value,
                    });
                    // A rejected attribute does not block its siblings. If another attribute on
                    // the same subnode is accepted, the subnode is still removed, and the rejected
                    // value is known only through the pushed diagnostic.
                    continue;
                }

                added = true;
                collection.Add(new RegexValue(attr.Value).FromImportedRegex());
            }

            // A subnode with no accepted attribute stays in the task node, and CollectDiagnostics
            // later reports it as an unmatched element.
            if (added)
                nodesToRemove.Add(subnode);
        }

        foreach (XmlNode node in nodesToRemove)
        {
            taskNode.RemoveChild(node);
        }
    }

    /// <summary>
    /// Works like the single-value overload, but pairs each nameKey_i attribute with the valueKey_i
    /// attribute on the same subnode. For example, name_3="a.*" with value_3="b" adds First =
    /// imported "a.*" and Second = "b". Only First is passed through FromImportedRegex. The value
    /// attributes do not start with the name prefix, so the loop skips them, and they are removed
    /// along with their subnode.
    /// </summary>
    protected void ConsumeAllSubnodes(
        in ObservableCollection<RegexValueTuple> collection,
        XmlElement taskNode,
        string subnodeName,
        string nameKey = "name",
        string valueKey = "value",
        char separator = '_'
    )
    {
        List<XmlNode> nodesToRemove = [];
        foreach (XmlNode child in taskNode.ChildNodes)
        {
            if (child is not XmlElement subnode) continue;
            if (!subnode.Name.Equals(subnodeName, StringComparison.Ordinal)) continue;
            bool added = false;
            foreach (XmlAttribute attr in subnode.Attributes)
            {
                if (attr.Name is null) continue;
                if (attr.Value is null) continue;
                if (!attr.Name.StartsWith($"{nameKey}{separator}", StringComparison.Ordinal)) continue;
                string[] nameSplit = attr.Name.Split(separator);
                string end = nameSplit[^1];
                // The parsed index is kept here because it is used to build the name of the
                // partner value attribute.
                if (!int.TryParse(end, out int i))
                {
                    PushDiagnostics(new UnmatchedXmlAttribute
                    {
                        AttributeName = attr.Name,
                        AttributeValue = attr.Value,
                    });
                    continue;
                }

                // The pair counts as added before the value lookup, so a missing value still leads
                // to the subnode being removed.
                added = true;

                // The lookup name is rebuilt from the parsed integer and not from the original
                // text, so name_03 looks for value_3, not value_03.
                string? value = subnode.GetAttributeNode($"{valueKey}{separator}{i}")?.Value;
                if (value is null)
                {
                    // A missing value becomes an empty string and a MissingXmlAttribute diagnostic
                    // is pushed. The tuple is still added.
                    value = "";
                    PushDiagnostics(new MissingXmlAttribute { AttributeName = $"{valueKey}{separator}{i}", });
                }

                collection.Add(new RegexValueTuple
                {
                    First = new RegexValue(attr.Value).FromImportedRegex(),
                    Second = new RegexValue(value)
                });
            }

            if (added)
                nodesToRemove.Add(subnode);
        }

        foreach (XmlNode node in nodesToRemove)
        {
            taskNode.RemoveChild(node);
        }
    }

    /// <summary>
    /// Returns null when the attribute is absent. When the value parses, the attribute is removed
    /// and the number returned. When it does not parse, a FormatException is thrown and the
    /// attribute stays on the node.
    /// </summary>
    protected static int? ConsumeIntAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        if (int.TryParse(attr.Value, out int value))
        {
            node.RemoveAttributeNode(attr);
            return value;
        }

        throw new FormatException($"Expected a valid integer in {attributeName} attribute, got: {attr.Value}");
    }

    /// <summary>
    /// Parses with the invariant culture, so "1.5" reads the same on every machine locale.
    /// NumberStyles.Any also accepts exponents, currency symbols and thousands separators, so
    /// "1,000.5" yields 1000.5. A present but unparseable value throws, and the attribute is left
    /// in place.
    /// </summary>
    protected static double? ConsumeDoubleAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        if (double.TryParse(
                attr.Value,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out double value
            )
           )
        {
            node.RemoveAttributeNode(attr);
            return value;
        }

        throw new FormatException($"Expected a valid integer in {attributeName} attribute, got: {attr.Value}");
    }

    /// <summary>
    /// First accepts "true" or "false" in any letter case. Otherwise falls back to an integer where
    /// any nonzero value is true: "2" gives true and "0" gives false. Anything else throws and
    /// leaves the attribute on the node.
    /// </summary>
    protected static bool? ConsumeBoolAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        // Each successful branch removes the attribute itself, so a value that throws stays on the
        // node.
        if (bool.TryParse(attr.Value, out bool value))
        {
            node.RemoveAttributeNode(attr);
            return value;
        }

        if (int.TryParse(attr.Value, out int iValue))
        {
            node.RemoveAttributeNode(attr);
            return iValue != 0;
        }

        throw new FormatException($"Expected a valid boolean in {attributeName} attribute, got: {attr.Value}");
    }

    /// <summary>
    /// Never parses or throws. An empty attribute returns "", so a null result always means the
    /// attribute was absent.
    /// </summary>
    protected static string? ConsumeStringAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        node.RemoveAttributeNode(attr);
        return attr.Value;
    }

    /// <summary>
    /// A null result means the attribute was absent. Any present attribute yields a Unit, so None
    /// separates "present but not mapped" from "missing".
    /// </summary>
    protected static AddParameterTask.Unit? ConsumeUnitAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        // The attribute is removed before the value is mapped. An unrecognised unit string becomes
        // None and is not reported as a diagnostic. Matching is exact and case-sensitive: "N" is
        // newton and "nm" is nanometer.
        node.RemoveAttributeNode(attr);
        return attr.Value switch
        {
            "in" => AddParameterTask.Unit.Inch,
            "m" => AddParameterTask.Unit.Meters,
            "cm" => AddParameterTask.Unit.Centimeters,
            "mm" => AddParameterTask.Unit.Millimeters,
            "micron" => AddParameterTask.Unit.Micron,
            "mil" => AddParameterTask.Unit.Mil,
            "ft" => AddParameterTask.Unit.Ft,
            "km" => AddParameterTask.Unit.Km,
            "nm" => AddParameterTask.Unit.Nm,
            "mile" => AddParameterTask.Unit.Mile,
            "lbm" => AddParameterTask.Unit.Lbm,
            "kg" => AddParameterTask.Unit.Kg,
            "g" => AddParameterTask.Unit.G,
            "mg" => AddParameterTask.Unit.Mg,
            "tonne" => AddParameterTask.Unit.Tonne,
            "ounce-m" => AddParameterTask.Unit.OunceM,
            "slug" => AddParameterTask.Unit.Slug,
            "ton-m" => AddParameterTask.Unit.TonM,
            "IPS_mass_unit" => AddParameterTask.Unit.IpsMassUnit,
            "lbf" => AddParameterTask.Unit.Lbf,
            "N" => AddParameterTask.Unit.N,
            "kN" => AddParameterTask.Unit.Kn,
            "dyne" => AddParameterTask.Unit.Dyne,
            "kg-f" => AddParameterTask.Unit.KgF,
            "ounce-f" => AddParameterTask.Unit.OunceF,
            "kip" => AddParameterTask.Unit.Kip,
            "ton" => AddParameterTask.Unit.Ton,
            "sec" => AddParameterTask.Unit.Sec,
            "msec" => AddParameterTask.Unit.Msec,
            "micro-sec" => AddParameterTask.Unit.MicroSec,
            "min" => AddParameterTask.Unit.Min,
            "hr" => AddParameterTask.Unit.Hr,
            "day" => AddParameterTask.Unit.Day,
            "week" => AddParameterTask.Unit.Week,
            "nsec" => AddParameterTask.Unit.Nsec,
            "F" => AddParameterTask.Unit.F,
            "C" => AddParameterTask.Unit.C,
            "K" => AddParameterTask.Unit.K,
            "R" => AddParameterTask.Unit.R,
            "rad" => AddParameterTask.Unit.Radians,
            "deg" => AddParameterTask.Unit.Degrees,
            _ => AddParameterTask.Unit.None,
        };
    }

    /// <summary>
    /// Wraps the raw text and applies the same FromImportedRegex conversion used for subnode names.
    /// The attribute is removed before the conversion runs.
    /// </summary>
    protected static RegexValue? ConsumeRegexValueAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        node.RemoveAttributeNode(attr);
        RegexValue value = new(attr.Value);
        return value.FromImportedRegex();
    }

    /// <summary>
    /// Reuses ConsumeIntAttribute, so a non-integer value throws FormatException and keeps the
    /// attribute. An integer is removed first and mapped second.
    /// </summary>
    protected static TypeFeatureFilter.FeatureType? ConsumeFeatureTypeAttribute(
        XmlElement node,
        string attributeName
    )
    {
        int? featureTypeID = ConsumeIntAttribute(node: node, attributeName: attributeName);
        // A null result from the integer read means the attribute was absent and is passed through
        // as null.
        if (featureTypeID is not { } value) return null;
        // The mapping is a plain position table from 0 to 246. A number outside that range, such
        // as 247 or -1, throws NotSupportedException after the attribute has already been removed.
        return value switch
        {
            0 => TypeFeatureFilter.FeatureType.FIRST,
            1 => TypeFeatureFilter.FeatureType.HOLE,
            2 => TypeFeatureFilter.FeatureType.SHAFT,
            3 => TypeFeatureFilter.FeatureType.ROUND,
            4 => TypeFeatureFilter.FeatureType.CHAMFER,
            5 => TypeFeatureFilter.FeatureType.SLOT,
            6 => TypeFeatureFilter.FeatureType.CUT,
            7 => TypeFeatureFilter.FeatureType.PROTRUSION,
            8 => TypeFeatureFilter.FeatureType.NECK,
            9 => TypeFeatureFilter.FeatureType.FLANGE,
            10 => TypeFeatureFilter.FeatureType.RIB,
            11 => TypeFeatureFilter.FeatureType.EAR,
            12 => TypeFeatureFilter.FeatureType.DOME,
            13 => TypeFeatureFilter.FeatureType.DATUM_PLANE,
            14 => TypeFeatureFilter.FeatureType.LOC_PUSH,
            15 => TypeFeatureFilter.FeatureType.UDF,
            16 => TypeFeatureFilter.FeatureType.DATUM_AXIS,
            17 => TypeFeatureFilter.FeatureType.DRAFT,
            18 => TypeFeatureFilter.FeatureType.SHELL,
            19 => TypeFeatureFilter.FeatureType.DOME2,
            20 => TypeFeatureFilter.FeatureType.CORNER_CHAMFER,
            21 => TypeFeatureFilter.FeatureType.DATUM_POINT,
            22 => TypeFeatureFilter.FeatureType.IMPORT,
            23 => TypeFeatureFilter.FeatureType.COSMETIC,
            24 => TypeFeatureFilter.FeatureType.ETCH,
            25 => TypeFeatureFilter.FeatureType.MERGE,
            26 => TypeFeatureFilter.FeatureType.MOLD,
            27 => TypeFeatureFilter.FeatureType.SAW,
            28 => TypeFeatureFilter.FeatureType.TURN,
            29 => TypeFeatureFilter.FeatureType.MILL,
            30 => TypeFeatureFilter.FeatureType.DRILL,
            31 => TypeFeatureFilter.FeatureType.OFFSET,
            32 => TypeFeatureFilter.FeatureType.DATUM_SURFACE,
            33 => TypeFeatureFilter.FeatureType.REPLACE_SURFACE,
            34 => TypeFeatureFilter.FeatureType.GROOVE,
            35 => TypeFeatureFilter.FeatureType.PIPE,
            36 => TypeFeatureFilter.FeatureType.DATUM_QUILT,
            37 => TypeFeatureFilter.FeatureType.ASSEMBLY_CUT,
            38 => TypeFeatureFilter.FeatureType.UDFTHREAD,
            39 => TypeFeatureFilter.FeatureType.CURVE,
            40 => TypeFeatureFilter.FeatureType.SURFACE_MODEL,
            41 => TypeFeatureFilter.FeatureType.WALL,
            42 => TypeFeatureFilter.FeatureType.BEND,
            43 => TypeFeatureFilter.FeatureType.UNBEND,
            44 => TypeFeatureFilter.FeatureType.SHEETMETAL_CUT,
            45 => TypeFeatureFilter.FeatureType.FORM,
            46 => TypeFeatureFilter.FeatureType.THICKEN,
            47 => TypeFeatureFilter.FeatureType.BEND_BACK,
            48 => TypeFeatureFilter.FeatureType.UDFNOTCH,
            49 => TypeFeatureFilter.FeatureType.UDFPUNCH,
            50 => TypeFeatureFilter.FeatureType.INTERNAL_UDF,
            51 => TypeFeatureFilter.FeatureType.SPLIT_SURFACE,
            52 => TypeFeatureFilter.FeatureType.GRAPH,
            53 => TypeFeatureFilter.FeatureType.SMMFGPUNCH,
            54 => TypeFeatureFilter.FeatureType.SMMFGCUT,
            55 => TypeFeatureFilter.FeatureType.FLATTEN,
            56 => TypeFeatureFilter.FeatureType.SET,
            57 => TypeFeatureFilter.FeatureType.VDA,
            58 => TypeFeatureFilter.FeatureType.SMMFGFORM,
            59 => TypeFeatureFilter.FeatureType.SHEETMETAL_PUNCH_POINT,
            60 => TypeFeatureFilter.FeatureType.LIP,
            61 => TypeFeatureFilter.FeatureType.MANUAL_MILL,
            62 => TypeFeatureFilter.FeatureType.MFGGATHER,
            63 => TypeFeatureFilter.FeatureType.MFGTRIM,
            64 => TypeFeatureFilter.FeatureType.MFGUSE_VOLUME,
            65 => TypeFeatureFilter.FeatureType.CABLE_LOCATION,
            66 => TypeFeatureFilter.FeatureType.CABLE_SEGMENT,
            67 => TypeFeatureFilter.FeatureType.CABLE,
            68 => TypeFeatureFilter.FeatureType.COORD_SYS,
            69 => TypeFeatureFilter.FeatureType.CHANNEL,
            70 => TypeFeatureFilter.FeatureType.AREA_NIBBLE,
            71 => TypeFeatureFilter.FeatureType.PATCH,
            72 => TypeFeatureFilter.FeatureType.PLY,
            73 => TypeFeatureFilter.FeatureType.CORE,
            74 => TypeFeatureFilter.FeatureType.EXTRACT,
            75 => TypeFeatureFilter.FeatureType.MFGREFINE,
            76 => TypeFeatureFilter.FeatureType.SILHOUETTE_TRIM,
            77 => TypeFeatureFilter.FeatureType.SPLIT,
            78 => TypeFeatureFilter.FeatureType.EXTEND,
            79 => TypeFeatureFilter.FeatureType.SOLIDIFY,
            80 => TypeFeatureFilter.FeatureType.INTERSECT,
            81 => TypeFeatureFilter.FeatureType.ATTACH,
            82 => TypeFeatureFilter.FeatureType.CROSS_SECTION,
            83 => TypeFeatureFilter.FeatureType.UDFZONE,
            84 => TypeFeatureFilter.FeatureType.UDFCLAMP,
            85 => TypeFeatureFilter.FeatureType.DRILL_GROUP,
            86 => TypeFeatureFilter.FeatureType.ISEGMENT,
            87 => TypeFeatureFilter.FeatureType.CABLE_COSMETIC,
            88 => TypeFeatureFilter.FeatureType.SPOOL,
            89 => TypeFeatureFilter.FeatureType.COMPONENT,
            90 => TypeFeatureFilter.FeatureType.MFGMERGE,
            91 => TypeFeatureFilter.FeatureType.FIXTURE_SETUP,
            92 => TypeFeatureFilter.FeatureType.FLAT_PAT,
            93 => TypeFeatureFilter.FeatureType.CONT_MAP,
            94 => TypeFeatureFilter.FeatureType.EXP_RATIO,
            95 => TypeFeatureFilter.FeatureType.RIP,
            96 => TypeFeatureFilter.FeatureType.OPERATION,
            97 => TypeFeatureFilter.FeatureType.WORKCELL,
            98 => TypeFeatureFilter.FeatureType.CUT_MOTION,
            99 => TypeFeatureFilter.FeatureType.CUSTOMIZE,
            100 => TypeFeatureFilter.FeatureType.DRV_TOOL_SKETCH,
            101 => TypeFeatureFilter.FeatureType.DRV_TOOL_EDGE,
            102 => TypeFeatureFilter.FeatureType.DRV_TOOL_CURVE,
            103 => TypeFeatureFilter.FeatureType.DRV_TOOL_SURF,
            104 => TypeFeatureFilter.FeatureType.MATERIAL_REMOVAL,
            105 => TypeFeatureFilter.FeatureType.TORUS,
            106 => TypeFeatureFilter.FeatureType.PIPE_SET_START,
            107 => TypeFeatureFilter.FeatureType.PIPE_POINT_TO_POINT,
            108 => TypeFeatureFilter.FeatureType.PIPE_EXTEND,
            109 => TypeFeatureFilter.FeatureType.PIPE_TRIM,
            110 => TypeFeatureFilter.FeatureType.PIPE_FOLLOW,
            111 => TypeFeatureFilter.FeatureType.PIPE_JOIN,
            112 => TypeFeatureFilter.FeatureType.AUXILIARY,
            113 => TypeFeatureFilter.FeatureType.PIPE_LINE,
            114 => TypeFeatureFilter.FeatureType.LINE_STOCK,
            115 => TypeFeatureFilter.FeatureType.SOLID_PIPE,
            116 => TypeFeatureFilter.FeatureType.BULK_OBJECT,
            117 => TypeFeatureFilter.FeatureType.SHRINKAGE,
            118 => TypeFeatureFilter.FeatureType.PIPE_JOINT,
            119 => TypeFeatureFilter.FeatureType.PIPE_BRANCH,
            120 => TypeFeatureFilter.FeatureType.DRV_TOOL_TWO_CNTR,
            121 => TypeFeatureFilter.FeatureType.SUB_HARNESS,
            122 => TypeFeatureFilter.FeatureType.SHEETMETAL_OPTIMIZE,
            123 => TypeFeatureFilter.FeatureType.DECLARE,
            124 => TypeFeatureFilter.FeatureType.SHEETMETAL_POPULATE,
            125 => TypeFeatureFilter.FeatureType.OPERATION_COMPONENT,
            126 => TypeFeatureFilter.FeatureType.MEASURE,
            127 => TypeFeatureFilter.FeatureType.DRAFT_LINE,
            128 => TypeFeatureFilter.FeatureType.REMOVE_SURFACES,
            129 => TypeFeatureFilter.FeatureType.RIBBON_CABLE,
            130 => TypeFeatureFilter.FeatureType.ATTACH_VOLUME,
            131 => TypeFeatureFilter.FeatureType.BLD_OPERATION,
            132 => TypeFeatureFilter.FeatureType.UDFWORK_REGION,
            133 => TypeFeatureFilter.FeatureType.SPINAL_BEND,
            134 => TypeFeatureFilter.FeatureType.TWIST,
            135 => TypeFeatureFilter.FeatureType.FREE_FORM,
            136 => TypeFeatureFilter.FeatureType.ZONE,
            137 => TypeFeatureFilter.FeatureType.WELDING_ROD,
            138 => TypeFeatureFilter.FeatureType.WELD_FILLET,
            139 => TypeFeatureFilter.FeatureType.WELD_GROOVE,
            140 => TypeFeatureFilter.FeatureType.WELD_PLUG_SLOT,
            141 => TypeFeatureFilter.FeatureType.WELD_SPOT,
            142 => TypeFeatureFilter.FeatureType.SHEETMETAL_SHEAR,
            143 => TypeFeatureFilter.FeatureType.RIBBON_PATH,
            144 => TypeFeatureFilter.FeatureType.RIBBON_EXTEND,
            145 => TypeFeatureFilter.FeatureType.ASSEMBLY_CUT_COPY,
            146 => TypeFeatureFilter.FeatureType.DEFORM_AREA,
            147 => TypeFeatureFilter.FeatureType.RIBBON_SOLID,
            148 => TypeFeatureFilter.FeatureType.FLAT_RIBBON_SEGMENT,
            149 => TypeFeatureFilter.FeatureType.POSITION_FOLD,
            150 => TypeFeatureFilter.FeatureType.SPRING_BACK,
            151 => TypeFeatureFilter.FeatureType.BEAM_SECTION,
            152 => TypeFeatureFilter.FeatureType.SHRINK_DIM,
            153 => TypeFeatureFilter.FeatureType.THREAD,
            154 => TypeFeatureFilter.FeatureType.SHEETMETAL_CONVERSION,
            155 => TypeFeatureFilter.FeatureType.CMMMEASURE_STEP,
            156 => TypeFeatureFilter.FeatureType.CMMCONSTR,
            157 => TypeFeatureFilter.FeatureType.CMMVERIFY,
            158 => TypeFeatureFilter.FeatureType.CAV_SCAN_SET,
            159 => TypeFeatureFilter.FeatureType.CAV_FIT,
            160 => TypeFeatureFilter.FeatureType.CAV_DEVIATION,
            161 => TypeFeatureFilter.FeatureType.SHEETMETAL_ZONE,
            162 => TypeFeatureFilter.FeatureType.SHEETMETAL_CLAMP,
            163 => TypeFeatureFilter.FeatureType.PROCESS_STEP,
            164 => TypeFeatureFilter.FeatureType.EDGE_BEND,
            165 => TypeFeatureFilter.FeatureType.DRV_TOOL_PROFILE,
            166 => TypeFeatureFilter.FeatureType.EXPLODE_LINE,
            167 => TypeFeatureFilter.FeatureType.GEOM_COPY,
            168 => TypeFeatureFilter.FeatureType.ANALYSIS,
            169 => TypeFeatureFilter.FeatureType.WATER_LINE,
            170 => TypeFeatureFilter.FeatureType.UDFRMDT,
            171 => TypeFeatureFilter.FeatureType.VOL_SPLIT,
            172 => TypeFeatureFilter.FeatureType.WELD_EDGE_PREP,
            173 => TypeFeatureFilter.FeatureType.SMMFGOFFSET,
            174 => TypeFeatureFilter.FeatureType.SMMFGMATERIAL_REMOVE,
            175 => TypeFeatureFilter.FeatureType.SMMFGCOSMETIC,
            176 => TypeFeatureFilter.FeatureType.SMMFGAPPROACH,
            177 => TypeFeatureFilter.FeatureType.SMMFGSLOT,
            178 => TypeFeatureFilter.FeatureType.SMMFGSHAPE,
            179 => TypeFeatureFilter.FeatureType.IPMQUILT,
            180 => TypeFeatureFilter.FeatureType.USER,
            181 => TypeFeatureFilter.FeatureType.GROUP_HEAD,
            182 => TypeFeatureFilter.FeatureType.DRVD,
            183 => TypeFeatureFilter.FeatureType.SMT_CRN_REL,
            184 => TypeFeatureFilter.FeatureType.SLDBEND,
            185 => TypeFeatureFilter.FeatureType.FLATQLT,
            186 => TypeFeatureFilter.FeatureType.DRV_TOOL_TURN,
            187 => TypeFeatureFilter.FeatureType.HULL_PLATE,
            188 => TypeFeatureFilter.FeatureType.HULL_HOLE,
            189 => TypeFeatureFilter.FeatureType.HULL_CUTOUT,
            190 => TypeFeatureFilter.FeatureType.HULL_STIFFENER,
            191 => TypeFeatureFilter.FeatureType.HULL_BEAM,
            192 => TypeFeatureFilter.FeatureType.HULL_ENDCUT,
            193 => TypeFeatureFilter.FeatureType.HULL_WLD_FLANGE,
            194 => TypeFeatureFilter.FeatureType.HULL_COLLAR,
            195 => TypeFeatureFilter.FeatureType.HULL_DRAW,
            196 => TypeFeatureFilter.FeatureType.HULL_BRACKET,
            197 => TypeFeatureFilter.FeatureType.HULL_FOLDED_FLG,
            198 => TypeFeatureFilter.FeatureType.FR_SYS,
            199 => TypeFeatureFilter.FeatureType.HULL_COMPT,
            200 => TypeFeatureFilter.FeatureType.REFERENCE,
            201 => TypeFeatureFilter.FeatureType.SHELL_EXP,
            202 => TypeFeatureFilter.FeatureType.FREEFORM,
            203 => TypeFeatureFilter.FeatureType.KERNEL,
            204 => TypeFeatureFilter.FeatureType.WELD_PROCESS,
            205 => TypeFeatureFilter.FeatureType.HULL_REP_TMP,
            206 => TypeFeatureFilter.FeatureType.INSULATION,
            207 => TypeFeatureFilter.FeatureType.SLD_PIP_INSUL,
            208 => TypeFeatureFilter.FeatureType.SMT_EXTRACT,
            209 => TypeFeatureFilter.FeatureType.ASSY_MERGE,
            210 => TypeFeatureFilter.FeatureType.DS_OPTIMIZE,
            211 => TypeFeatureFilter.FeatureType.COMP_INTERFACE,
            212 => TypeFeatureFilter.FeatureType.OLE,
            213 => TypeFeatureFilter.FeatureType.TERMINATOR,
            214 => TypeFeatureFilter.FeatureType.WELD_NOTCH,
            215 => TypeFeatureFilter.FeatureType.ASSY_WELD_NOTCH,
            216 => TypeFeatureFilter.FeatureType.ROUTE_MANAGER,
            217 => TypeFeatureFilter.FeatureType.HULL_WELD_NOTCH,
            218 => TypeFeatureFilter.FeatureType.SMM_SLIT,
            219 => TypeFeatureFilter.FeatureType.SMM_HOLE,
            220 => TypeFeatureFilter.FeatureType.SMM_NEST,
            221 => TypeFeatureFilter.FeatureType.SMM_GROOVE,
            222 => TypeFeatureFilter.FeatureType.SMM_ETCH,
            223 => TypeFeatureFilter.FeatureType.ROUTE_PATH,
            224 => TypeFeatureFilter.FeatureType.HULL_SPLIT_BOUND,
            225 => TypeFeatureFilter.FeatureType.SUPERQUILT,
            226 => TypeFeatureFilter.FeatureType.MOLD_SLIDER,
            227 => TypeFeatureFilter.FeatureType.HULL_PAD,
            228 => TypeFeatureFilter.FeatureType.ROUTE_SPOOL,
            229 => TypeFeatureFilter.FeatureType.GLOBAL_MODEL,
            230 => TypeFeatureFilter.FeatureType.HULL_MITRE,
            231 => TypeFeatureFilter.FeatureType.HULL_SLOTCUT,
            232 => TypeFeatureFilter.FeatureType.PATTERN,
            233 => TypeFeatureFilter.FeatureType.PATTERN_HEAD,
            234 => TypeFeatureFilter.FeatureType.FLEX_MUTATOR,
            235 => TypeFeatureFilter.FeatureType.ANNOTATION,
            236 => TypeFeatureFilter.FeatureType.GRANITE_REMOVE_SRFS,
            237 => TypeFeatureFilter.FeatureType.GRANITE_TAPER_EXTR,
            238 => TypeFeatureFilter.FeatureType.GRANITE_TOOL_COMP,
            239 => TypeFeatureFilter.FeatureType.STYLE,
            240 => TypeFeatureFilter.FeatureType.GENERAL_MERGE,
            241 => TypeFeatureFilter.FeatureType.DAMPER,
            242 => TypeFeatureFilter.FeatureType.SPRING,
            243 => TypeFeatureFilter.FeatureType.AUTO_ROUND,
            244 => TypeFeatureFilter.FeatureType.DESIGNATED_AREA,
            245 => TypeFeatureFilter.FeatureType.REMOVE_SURFACE,
            246 => TypeFeatureFilter.FeatureType.ARTWORK,
            _ => throw new NotSupportedException($"Unsupported Feature Type: {value}")
        };
    }

    /// <summary>
    /// A legacy table position or cell specifier whose parts were all empty is just its separators
    /// (":" for x:y, "::" for y:x:s); it becomes an empty value, as in the tableOnDrawing filter.
    /// </summary>
    protected static RegexValue ConvertTablePositionSpecifier(RegexValue specifier, string emptySpecifier)
    {
        // The match is an exact string comparison. With emptySpecifier "::", the value "::"
        // becomes an empty RegexValue, while "1::" or ":: " is returned unchanged.
        return specifier.Value == emptySpecifier ? new RegexValue() : specifier;
    }

    /// <summary>
    /// This is a lazy iterator, so nothing happens until it is enumerated, and it reads the node as
    /// it is at that point. It yields the pushed diagnostics first, then one UnmatchedXmlAttribute
    /// for each attribute still on the node, then one UnmatchedXmlElement for each child element
    /// still present.
    /// </summary>
    protected IEnumerable<AbsDiagnostics> CollectDiagnostics(XmlElement taskNode)
    {
        // The stack pops in reverse push order, so the newest diagnostic comes out first. Items
        // are popped only as the caller enumerates. If enumeration stops early, the rest stay on
        // the stack for the next call.
        while (_diagnosticsStack.TryPop(result: out AbsDiagnostics? diag))
        {
            yield return diag;
        }

        // Every attribute still on the task node is reported here, so a consumer that forgets to
        // call the matching Consume helper makes a handled attribute look unmatched.
        foreach (XmlNode attrNode in taskNode.Attributes)
        {
            if (attrNode is not XmlAttribute attribute) continue;
            AbsDiagnostics diagnostics = new UnmatchedXmlAttribute
            {
                AttributeName = attribute.Name,
                AttributeValue = attribute.Value,
            };
            yield return diagnostics;
        }

        // Only element children are reported. Text and comments left in the node produce no
        // diagnostic.
        foreach (XmlNode node in taskNode.ChildNodes)
        {
            if (node is not XmlElement element)
                continue;

            // OuterXml carries the element's full markup, including its attributes and
            // descendants, so the diagnostic shows exactly what was left unconsumed.
            AbsDiagnostics diagnostics = new UnmatchedXmlElement { ElementName = element.Name, MarkupText = element.OuterXml, };
            yield return diagnostics;
        }
    }

    /// <summary>
    /// Only instance methods can report without throwing. That is why the subnode helpers push
    /// diagnostics while the static attribute helpers throw.
    /// </summary>
    protected void PushDiagnostics(AbsDiagnostics diagnostics)
    {
        _diagnosticsStack.Push(diagnostics);
    }

    /// <summary>
    /// The stack is scoped to the instance, so diagnostics from every node processed by one
    /// converter object accumulate here until CollectDiagnostics drains them.
    /// </summary>
    private readonly Stack<AbsDiagnostics> _diagnosticsStack = new();
}
