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
    /// Adds one RegexValue for each "name_N" attribute on every direct child element called
    /// subnodeName. The children that supplied values are then removed from taskNode.
    /// </summary>
    protected void ConsumeAllSubnodes(
        in ObservableCollection<RegexValue> collection,
        XmlElement taskNode,
        string subnodeName,
        string nameKey = "name",
        char separator = '_'
    )
    {
        // Matched subnodes are collected here and removed after the loop. Removing them while
        // enumerating the live ChildNodes list would change that list during iteration.
        List<XmlNode> nodesToRemove = [];
        foreach (XmlNode child in taskNode.ChildNodes)
        {
            if (child is not XmlElement subnode) continue;
            // Element names are compared ordinally, so the match is case-sensitive.
            if (!subnode.Name.Equals(subnodeName, StringComparison.Ordinal)) continue;
            bool added = false;
            foreach (XmlAttribute attr in subnode.Attributes)
            {
                if (attr.Name is null) continue;
                if (attr.Value is null) continue;
                // Only attributes that start with the name key plus the separator are considered.
                // Other attributes are skipped without a diagnostic.
                if (!attr.Name.StartsWith($"{nameKey}{separator}", StringComparison.Ordinal)) continue;
                string[] nameSplit = attr.Name.Split(separator);
                // Only the text after the last separator is checked. With the default arguments,
                // "name_3" gives "3" and "name_a_2" gives "2". "name_x" gives "x", which fails to
                // parse and is reported.
                string end = nameSplit[^1];
                if (!int.TryParse(end, out int _))
                {
                    PushDiagnostics(new UnmatchedXmlAttribute
                    {
                        AttributeName = attr.Name,
                        AttributeValue = attr.Value,
                    });
                    continue;
                }

                added = true;
                collection.Add(new RegexValue(attr.Value).FromImportedRegex());
            }

            // A subnode is removed only if at least one indexed value was taken from it. In that
            // case its other attributes go with it unreported. A subnode that yielded nothing
            // stays and is later reported by CollectDiagnostics as an unmatched element.
            if (added)
                nodesToRemove.Add(subnode);
        }

        foreach (XmlNode node in nodesToRemove)
        {
            taskNode.RemoveChild(node);
        }
    }

    /// <summary>
    /// Like the single-value overload, but pairs each "name_N" attribute with the matching
    /// "value_N" attribute into a RegexValueTuple.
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
                // The parsed index is kept here because it is needed to find the matching value
                // attribute.
                if (!int.TryParse(end, out int i))
                {
                    PushDiagnostics(new UnmatchedXmlAttribute
                    {
                        AttributeName = attr.Name,
                        AttributeValue = attr.Value,
                    });
                    continue;
                }

                added = true;

                // Names and values are paired by their index, so "name_2" is paired with
                // "value_2". A missing value still adds the pair, with an empty second value, and
                // records a MissingXmlAttribute.
                string? value = subnode.GetAttributeNode($"{valueKey}{separator}{i}")?.Value;
                if (value is null)
                {
                    value = "";
                    PushDiagnostics(new MissingXmlAttribute { AttributeName = $"{valueKey}{separator}{i}", });
                }

                collection.Add(new RegexValueTuple
                {
                    First = new RegexValue(attr.Value).FromImportedRegex(),
                    Second = new RegexValue(value)
                });
            }

            // Removing the element also drops every "value_N" attribute with it. That is why value
            // attributes are never removed one by one.
            if (added)
                nodesToRemove.Add(subnode);
        }

        foreach (XmlNode node in nodesToRemove)
        {
            taskNode.RemoveChild(node);
        }
    }

    protected static int? ConsumeIntAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        // The attribute is removed only on a successful parse. A malformed value stays on the node
        // and an exception is thrown, so it is never dropped silently. An absent attribute returns
        // null.
        if (int.TryParse(attr.Value, out int value))
        {
            node.RemoveAttributeNode(attr);
            return value;
        }

        throw new FormatException($"Expected a valid integer in {attributeName} attribute, got: {attr.Value}");
    }

    protected static double? ConsumeDoubleAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        // Invariant culture makes "1.5" parse the same way on every machine. NumberStyles.Any also
        // accepts thousands separators, signs and exponents, so "1,000.5" reads as 1000.5.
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
    /// Returns null when the attribute is absent. An unparsable value stays on the node and an
    /// exception is thrown.
    /// </summary>
    protected static bool? ConsumeBoolAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        // bool.TryParse accepts "true" or "false" in any letter case.
        if (bool.TryParse(attr.Value, out bool value))
        {
            node.RemoveAttributeNode(attr);
            return value;
        }

        // Integer fallback: "0" gives false and any other integer gives true, for example "2" or
        // "-1".
        if (int.TryParse(attr.Value, out int iValue))
        {
            node.RemoveAttributeNode(attr);
            return iValue != 0;
        }

        throw new FormatException($"Expected a valid boolean in {attributeName} attribute, got: {attr.Value}");
    }

    protected static string? ConsumeStringAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        // Every value is accepted as-is, including an empty string. Only a missing attribute
        // returns null.
        node.RemoveAttributeNode(attr);
        return attr.Value;
    }

    protected static AddParameterTask.Unit? ConsumeUnitAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        // The attribute is removed before the value is mapped. An unrecognised unit string becomes
        // Unset and is not reported as a diagnostic. Matching is exact and case-sensitive: "N" is
        // newton and "nm" is nanometer.
        node.RemoveAttributeNode(attr);
        return attr.Value switch
        {
            "in" => AddParameterTask.Unit.Inch,
            "m" => AddParameterTask.Unit.Meter,
            "cm" => AddParameterTask.Unit.Centimeter,
            "mm" => AddParameterTask.Unit.Millimeter,
            "micron" => AddParameterTask.Unit.Micron,
            "mil" => AddParameterTask.Unit.Mil,
            "ft" => AddParameterTask.Unit.Foot,
            "km" => AddParameterTask.Unit.Kilometer,
            "nm" => AddParameterTask.Unit.Nanometer,
            "mile" => AddParameterTask.Unit.Statute_Mile,
            "lbm" => AddParameterTask.Unit.Pound_Mass,
            "kg" => AddParameterTask.Unit.Kilogram,
            "g" => AddParameterTask.Unit.Gram,
            "mg" => AddParameterTask.Unit.Milligram,
            "tonne" => AddParameterTask.Unit.Tonne,
            "ounce-m" => AddParameterTask.Unit.Ounce_Mass,
            "slug" => AddParameterTask.Unit.Slug,
            "ton-m" => AddParameterTask.Unit.Metric_Ton,
            "IPS_mass_unit" => AddParameterTask.Unit.Inch_Pound_Second_Mass,
            "lbf" => AddParameterTask.Unit.Pound_Force,
            "N" => AddParameterTask.Unit.Newton,
            "kN" => AddParameterTask.Unit.Kilonewton,
            "dyne" => AddParameterTask.Unit.Dyne,
            "kg-f" => AddParameterTask.Unit.Kilograms_Force,
            "ounce-f" => AddParameterTask.Unit.Ounce_Force,
            "kip" => AddParameterTask.Unit.Kip,
            "ton" => AddParameterTask.Unit.Short_Ton_Force,
            "sec" => AddParameterTask.Unit.Second,
            "msec" => AddParameterTask.Unit.Millisecond,
            "micro-sec" => AddParameterTask.Unit.Microsecond,
            "min" => AddParameterTask.Unit.Minute,
            "hr" => AddParameterTask.Unit.Hour,
            "day" => AddParameterTask.Unit.Day,
            "week" => AddParameterTask.Unit.Week,
            "nsec" => AddParameterTask.Unit.Nanosecond,
            "F" => AddParameterTask.Unit.Fahrenheit,
            "C" => AddParameterTask.Unit.Celsius,
            "K" => AddParameterTask.Unit.Kelvin,
            "R" => AddParameterTask.Unit.Rankine,
            "rad" => AddParameterTask.Unit.Radian,
            "deg" => AddParameterTask.Unit.Degree,
            _ => AddParameterTask.Unit.Unset,
        };
    }

    protected static RegexValue? ConsumeRegexValueAttribute(
        XmlElement node,
        string attributeName
    )
    {
        XmlAttribute? attr = node.GetAttributeNode(attributeName);
        if (attr is null) return null;
        // The attribute is consumed before conversion, so it is gone even if FromImportedRegex
        // fails.
        node.RemoveAttributeNode(attr);
        RegexValue value = new(attr.Value);
        return value.FromImportedRegex();
    }

    protected static TypeFeatureFilter.FeatureType? ConsumeFeatureTypeAttribute(
        XmlElement node,
        string attributeName
    )
    {
        // The integer attribute is already removed before the switch runs. An id outside 0 to 246
        // therefore throws NotSupportedException after the attribute is gone from the node.
        int? featureTypeID = ConsumeIntAttribute(node: node, attributeName: attributeName);
        if (featureTypeID is not { } value) return null;
        return value switch
        {
            0 => TypeFeatureFilter.FeatureType.Assembly,
            1 => TypeFeatureFilter.FeatureType.Block,
            2 => TypeFeatureFilter.FeatureType.Circle,
            3 => TypeFeatureFilter.FeatureType.Construction_plane,
            4 => TypeFeatureFilter.FeatureType.Cross_section,
            5 => TypeFeatureFilter.FeatureType.Cross_section_curve,
            6 => TypeFeatureFilter.FeatureType.Dimension,
            7 => TypeFeatureFilter.FeatureType.Ellipse,
            8 => TypeFeatureFilter.FeatureType.Equation,
            9 => TypeFeatureFilter.FeatureType.Family,
            10 => TypeFeatureFilter.FeatureType.Fill,
            11 => TypeFeatureFilter.FeatureType.Finite_element_annotations,
            12 => TypeFeatureFilter.FeatureType.Finite_element_coordinate_system,
            13 => TypeFeatureFilter.FeatureType.Finite_element_load,
            14 => TypeFeatureFilter.FeatureType.Finite_element_load_set,
            15 => TypeFeatureFilter.FeatureType.Finite_element_mesh,
            16 => TypeFeatureFilter.FeatureType.Finite_element_surface_reference,
            17 => TypeFeatureFilter.FeatureType.Finite_element_surface_reference_set,
            18 => TypeFeatureFilter.FeatureType.Finite_element_node,
            19 => TypeFeatureFilter.FeatureType.Finite_element_node_set,
            20 => TypeFeatureFilter.FeatureType.Finite_element_with_materials_model,
            21 => TypeFeatureFilter.FeatureType.Finite_element_with_materials_model_part,
            22 => TypeFeatureFilter.FeatureType.Flag_note,
            23 => TypeFeatureFilter.FeatureType.Geometric_set,
            24 => TypeFeatureFilter.FeatureType.Import,
            25 => TypeFeatureFilter.FeatureType.Library_part,
            26 => TypeFeatureFilter.FeatureType.Line,
            27 => TypeFeatureFilter.FeatureType.Module,
            28 => TypeFeatureFilter.FeatureType.Name,
            29 => TypeFeatureFilter.FeatureType.Part,
            30 => TypeFeatureFilter.FeatureType.Sketch,
            31 => TypeFeatureFilter.FeatureType.Surface,
            32 => TypeFeatureFilter.FeatureType.Symbol,
            33 => TypeFeatureFilter.FeatureType.Weld_symbol,
            34 => TypeFeatureFilter.FeatureType.Feature_list,
            35 => TypeFeatureFilter.FeatureType.Note,
            36 => TypeFeatureFilter.FeatureType.Spline,
            37 => TypeFeatureFilter.FeatureType.Joint,
            38 => TypeFeatureFilter.FeatureType.Joint_spring,
            39 => TypeFeatureFilter.FeatureType.Assembly_constraint,
            40 => TypeFeatureFilter.FeatureType.Joint_damping,
            41 => TypeFeatureFilter.FeatureType.Joint_friction,
            42 => TypeFeatureFilter.FeatureType.Equal_constraint,
            43 => TypeFeatureFilter.FeatureType.Joint_sphere_stop,
            44 => TypeFeatureFilter.FeatureType.Joint_planar_stop,
            45 => TypeFeatureFilter.FeatureType.Joint_torsional_stop,
            46 => TypeFeatureFilter.FeatureType.Offset_constraint,
            47 => TypeFeatureFilter.FeatureType.Parallel_gap_constraint,
            48 => TypeFeatureFilter.FeatureType.Part_reference,
            49 => TypeFeatureFilter.FeatureType.Joint_ball,
            50 => TypeFeatureFilter.FeatureType.Joint_constant_velocity,
            51 => TypeFeatureFilter.FeatureType.Joint_cylindrical,
            52 => TypeFeatureFilter.FeatureType.Align_constraint,
            53 => TypeFeatureFilter.FeatureType.Insert_constraint,
            54 => TypeFeatureFilter.FeatureType.Joint_planar,
            55 => TypeFeatureFilter.FeatureType.Sensor,
            56 => TypeFeatureFilter.FeatureType.Joint_revolute,
            57 => TypeFeatureFilter.FeatureType.Connect_constraint,
            58 => TypeFeatureFilter.FeatureType.Joint_screw,
            59 => TypeFeatureFilter.FeatureType.Joint_slot,
            60 => TypeFeatureFilter.FeatureType.Sub_part_reference,
            61 => TypeFeatureFilter.FeatureType.Joint_universal,
            62 => TypeFeatureFilter.FeatureType.Angle_constraint,
            63 => TypeFeatureFilter.FeatureType.Face_fixity_constraint,
            64 => TypeFeatureFilter.FeatureType.Sub_coordinate_system,
            65 => TypeFeatureFilter.FeatureType.Sensor_weld,
            66 => TypeFeatureFilter.FeatureType.Distance_constraint,
            67 => TypeFeatureFilter.FeatureType.Motion,
            68 => TypeFeatureFilter.FeatureType.Mate_constraint,
            69 => TypeFeatureFilter.FeatureType.Motion_revolute,
            70 => TypeFeatureFilter.FeatureType.Parallel_constraint,
            71 => TypeFeatureFilter.FeatureType.Angle_dimension_constraint,
            72 => TypeFeatureFilter.FeatureType.Distance_dimension_constraint,
            73 => TypeFeatureFilter.FeatureType.FEM_tracker,
            74 => TypeFeatureFilter.FeatureType.Load,
            75 => TypeFeatureFilter.FeatureType.Load_acceleration,
            76 => TypeFeatureFilter.FeatureType.Load_gravity,
            77 => TypeFeatureFilter.FeatureType.Load_angular_acceleration,
            78 => TypeFeatureFilter.FeatureType.Load_temperature,
            79 => TypeFeatureFilter.FeatureType.Constraint_event,
            80 => TypeFeatureFilter.FeatureType.Load_pressure_spring,
            81 => TypeFeatureFilter.FeatureType.Mass,
            82 => TypeFeatureFilter.FeatureType.Load_force,
            83 => TypeFeatureFilter.FeatureType.Load_temperature_color,
            84 => TypeFeatureFilter.FeatureType.Motion_translational,
            85 => TypeFeatureFilter.FeatureType.Motion_revolute_speed,
            86 => TypeFeatureFilter.FeatureType.Part_properties_override,
            87 => TypeFeatureFilter.FeatureType.Material,
            88 => TypeFeatureFilter.FeatureType.Texture,
            89 => TypeFeatureFilter.FeatureType.FEM_node_tracker,
            90 => TypeFeatureFilter.FeatureType.Motion_cylindrical,
            91 => TypeFeatureFilter.FeatureType.Motion_simple_revolute,
            92 => TypeFeatureFilter.FeatureType.Motion_simple_translational,
            93 => TypeFeatureFilter.FeatureType.Equal_dimension_constraint,
            94 => TypeFeatureFilter.FeatureType.Motion_cam_follower,
            95 => TypeFeatureFilter.FeatureType.Tangent_constraint,
            96 => TypeFeatureFilter.FeatureType.Motion_simple_revolute_feedback,
            97 => TypeFeatureFilter.FeatureType.Motion_general_6dof,
            98 => TypeFeatureFilter.FeatureType.Motion_point_trace,
            99 => TypeFeatureFilter.FeatureType.Symmetric_constraint,
            100 => TypeFeatureFilter.FeatureType.Motion_general_6dof_feedback,
            101 => TypeFeatureFilter.FeatureType.Pair,
            102 => TypeFeatureFilter.FeatureType.Motion_simple_general_feedback,
            103 => TypeFeatureFilter.FeatureType.Motion_on_curve_2D,
            104 => TypeFeatureFilter.FeatureType.Pair_end,
            105 => TypeFeatureFilter.FeatureType.Edge_constraint,
            106 => TypeFeatureFilter.FeatureType.Pair_start_end,
            107 => TypeFeatureFilter.FeatureType.Pair_start,
            108 => TypeFeatureFilter.FeatureType.Load_velocity,
            109 => TypeFeatureFilter.FeatureType.Pair_creator,
            110 => TypeFeatureFilter.FeatureType.Load_variable_pressure_spring,
            111 => TypeFeatureFilter.FeatureType.Weld_sensor_constraint_linear,
            112 => TypeFeatureFilter.FeatureType.Weld_sensor_constraint_laminar,
            113 => TypeFeatureFilter.FeatureType.Weld_sensor_constraint_circular,
            114 => TypeFeatureFilter.FeatureType.Weld_sensor_constraint_edge,
            115 => TypeFeatureFilter.FeatureType.Weld_sensor_constraint_bar,
            116 => TypeFeatureFilter.FeatureType.Weld_sensor_constraint_arc,
            117 => TypeFeatureFilter.FeatureType.Angular_gap_constraint,
            118 => TypeFeatureFilter.FeatureType.Difference_constraint,
            119 => TypeFeatureFilter.FeatureType.Load_table,
            120 => TypeFeatureFilter.FeatureType.Feature_boolean,
            121 => TypeFeatureFilter.FeatureType.Motion_cam_follower_feedback,
            122 => TypeFeatureFilter.FeatureType.Plane_angle_constraint,
            123 => TypeFeatureFilter.FeatureType.Joint_spring_compound,
            124 => TypeFeatureFilter.FeatureType.Label,
            125 => TypeFeatureFilter.FeatureType.Joint_coupler,
            126 => TypeFeatureFilter.FeatureType.Power_condition,
            127 => TypeFeatureFilter.FeatureType.Joint_constraint,
            128 => TypeFeatureFilter.FeatureType.Joint_curve_contact,
            129 => TypeFeatureFilter.FeatureType.Part_dimension_override,
            130 => TypeFeatureFilter.FeatureType.Freedom_space,
            131 => TypeFeatureFilter.FeatureType.Joint_movement_limit,
            132 => TypeFeatureFilter.FeatureType.Aggregate_constraint,
            133 => TypeFeatureFilter.FeatureType.Joint_planar_elastic,
            134 => TypeFeatureFilter.FeatureType.Coincident_constraint,
            135 => TypeFeatureFilter.FeatureType.Weld_sensor,
            136 => TypeFeatureFilter.FeatureType.Compound,
            137 => TypeFeatureFilter.FeatureType.Generic_kinematic_joint,
            138 => TypeFeatureFilter.FeatureType.Joint_planar_curve_contact,
            139 => TypeFeatureFilter.FeatureType.Microstructure,
            140 => TypeFeatureFilter.FeatureType.Power_condition_mechanical,
            141 => TypeFeatureFilter.FeatureType.Power_condition_thermal,
            142 => TypeFeatureFilter.FeatureType.Load_fluid_flow_source,
            143 => TypeFeatureFilter.FeatureType.Load_area_thermal_flux,
            144 => TypeFeatureFilter.FeatureType.Load_axisymmetric_torque,
            145 => TypeFeatureFilter.FeatureType.Load_reinforcement,
            146 => TypeFeatureFilter.FeatureType.Load_surface_edge_moment,
            147 => TypeFeatureFilter.FeatureType.Load_radiation,
            148 => TypeFeatureFilter.FeatureType.Load_shell_film_connection,
            149 => TypeFeatureFilter.FeatureType.Load_bolt_preload,
            150 => TypeFeatureFilter.FeatureType.Joint_virtual_friction,
            151 => TypeFeatureFilter.FeatureType.Equivalent_constraint,
            152 => TypeFeatureFilter.FeatureType.Power_condition_fluid,
            153 => TypeFeatureFilter.FeatureType.Flexible_torsional_joint,
            154 => TypeFeatureFilter.FeatureType.Checkpoint,
            155 => TypeFeatureFilter.FeatureType.Interaction_parameter,
            156 => TypeFeatureFilter.FeatureType.Material_nonlinear_model,
            157 => TypeFeatureFilter.FeatureType.Circular_symmetry,
            158 => TypeFeatureFilter.FeatureType.Imported,
            159 => TypeFeatureFilter.FeatureType.Power_condition_composite,
            160 => TypeFeatureFilter.FeatureType.Equal_constant_boundary_constraint,
            161 => TypeFeatureFilter.FeatureType.Joint_break,
            162 => TypeFeatureFilter.FeatureType.Flexible_connector,
            163 => TypeFeatureFilter.FeatureType.Joint_attach,
            164 => TypeFeatureFilter.FeatureType.Augmented_line_constraint,
            165 => TypeFeatureFilter.FeatureType.Fracture_face,
            166 => TypeFeatureFilter.FeatureType.Joint_planar_ball,
            167 => TypeFeatureFilter.FeatureType.Weld_sensor_constraint_step,
            168 => TypeFeatureFilter.FeatureType.Finite_element_node_geometric_projection,
            169 => TypeFeatureFilter.FeatureType.Finite_element_design_delta,
            170 => TypeFeatureFilter.FeatureType.Finite_element_context,
            171 => TypeFeatureFilter.FeatureType.Finite_element_tied_load,
            172 => TypeFeatureFilter.FeatureType.Finite_element_tied_topology_group,
            173 => TypeFeatureFilter.FeatureType.Finite_element_weld_constraint_command,
            174 => TypeFeatureFilter.FeatureType.Symmetric_edge_constraint,
            175 => TypeFeatureFilter.FeatureType.Finite_model_boundary_condition,
            176 => TypeFeatureFilter.FeatureType.Finite_model_connection,
            177 => TypeFeatureFilter.FeatureType.Finite_model_connection_curvilinear,
            178 => TypeFeatureFilter.FeatureType.Finite_model_connection_decomposition,
            179 => TypeFeatureFilter.FeatureType.Finite_model_connection_instance,
            180 => TypeFeatureFilter.FeatureType.Finite_model_curvilinear_section,
            181 => TypeFeatureFilter.FeatureType.Finite_model_discrete_feature,
            182 => TypeFeatureFilter.FeatureType.Finite_model_effective_gravity,
            183 => TypeFeatureFilter.FeatureType.Finite_model_effective_term_acceleration,
            184 => TypeFeatureFilter.FeatureType.Finite_model_effective_term_angular_acceleration,
            185 => TypeFeatureFilter.FeatureType.Finite_model_effective_term_angular_velocity,
            186 => TypeFeatureFilter.FeatureType.Finite_model_flexible_connection,
            187 => TypeFeatureFilter.FeatureType.Finite_model_fluid_body,
            188 => TypeFeatureFilter.FeatureType.Finite_model_frame,
            189 => TypeFeatureFilter.FeatureType.Finite_model_frame_apply_mesh_density,
            190 => TypeFeatureFilter.FeatureType.Finite_model_frame_apply_section,
            191 => TypeFeatureFilter.FeatureType.Finite_model_frame_element_orientation,
            192 => TypeFeatureFilter.FeatureType.Finite_model_frame_stiffener,
            193 => TypeFeatureFilter.FeatureType.Finite_model_frame_warping,
            194 => TypeFeatureFilter.FeatureType.Finite_model_imprint,
            195 => TypeFeatureFilter.FeatureType.Finite_model_material_section,
            196 => TypeFeatureFilter.FeatureType.Finite_model_material_section_element_orientation,
            197 => TypeFeatureFilter.FeatureType.Finite_model_plate_apply_mesh_density,
            198 => TypeFeatureFilter.FeatureType.Finite_model_plate_apply_section,
            199 => TypeFeatureFilter.FeatureType.Finite_model_plate_stiffener,
            200 => TypeFeatureFilter.FeatureType.Finite_model_shape_connection,
            201 => TypeFeatureFilter.FeatureType.Finite_model_shell_properties,
            202 => TypeFeatureFilter.FeatureType.Finite_model_shell_reinforcement,
            203 => TypeFeatureFilter.FeatureType.Finite_model_shell_section,
            204 => TypeFeatureFilter.FeatureType.Finite_model_shell_section_apply_offset,
            205 => TypeFeatureFilter.FeatureType.Finite_model_shell_section_element_orientation,
            206 => TypeFeatureFilter.FeatureType.Finite_model_shell_section_stacking,
            207 => TypeFeatureFilter.FeatureType.Finite_model_shell_section_stacking_interrupt,
            208 => TypeFeatureFilter.FeatureType.Finite_model_shell_stiffener,
            209 => TypeFeatureFilter.FeatureType.Finite_model_solid_section,
            210 => TypeFeatureFilter.FeatureType.Finite_model_solid_section_apply_mesh_density,
            211 => TypeFeatureFilter.FeatureType.Finite_model_solid_section_element_orientation,
            212 => TypeFeatureFilter.FeatureType.Finite_model_surface_section,
            213 => TypeFeatureFilter.FeatureType.Finite_model_surface_section_apply_offset,
            214 => TypeFeatureFilter.FeatureType.Finite_model_surface_section_element_orientation,
            215 => TypeFeatureFilter.FeatureType.Finite_model_surface_section_stacking,
            216 => TypeFeatureFilter.FeatureType.Finite_model_surface_section_stacking_interrupt,
            217 => TypeFeatureFilter.FeatureType.Finite_model_symmetry,
            218 => TypeFeatureFilter.FeatureType.Finite_model_volume_element_orientation,
            219 => TypeFeatureFilter.FeatureType.Finite_model_volume_section,
            220 => TypeFeatureFilter.FeatureType.Finite_model_volume_section_element_orientation,
            221 => TypeFeatureFilter.FeatureType.Finite_model_volume_section_orientation_stacking,
            222 => TypeFeatureFilter.FeatureType.Finite_model_volume_section_stacking,
            223 => TypeFeatureFilter.FeatureType.Finite_model_volume_section_stacking_interrupt,
            224 => TypeFeatureFilter.FeatureType.Finite_model_volume_section_wedge_orientation_stacking,
            225 => TypeFeatureFilter.FeatureType.Finite_model_assembly,
            226 => TypeFeatureFilter.FeatureType.Draft_constraint,
            227 => TypeFeatureFilter.FeatureType.Equivalent_aggregate_constraint,
            228 => TypeFeatureFilter.FeatureType.Joint_composite,
            229 => TypeFeatureFilter.FeatureType.Pin_constraint,
            230 => TypeFeatureFilter.FeatureType.Pulley_constraint,
            231 => TypeFeatureFilter.FeatureType.Radius_constraint,
            232 => TypeFeatureFilter.FeatureType.Elliptical_radius_constraint,
            233 => TypeFeatureFilter.FeatureType.Circular_radius_constraint,
            234 => TypeFeatureFilter.FeatureType.Elliptical_radii_difference_constraint,
            235 => TypeFeatureFilter.FeatureType.Elliptical_radii_constraint,
            236 => TypeFeatureFilter.FeatureType.Circular_radius_difference_constraint,
            237 => TypeFeatureFilter.FeatureType.Circular_radii_constraint,
            238 => TypeFeatureFilter.FeatureType.Acceleration_dimension_constraint,
            239 => TypeFeatureFilter.FeatureType.Acceleration_angular_dimension_constraint,
            240 => TypeFeatureFilter.FeatureType.Acceleration_angle_constraint,
            241 => TypeFeatureFilter.FeatureType.Gear_follower_constraint,
            242 => TypeFeatureFilter.FeatureType.Finite_element_smooth_cam_contact_feature,
            243 => TypeFeatureFilter.FeatureType.Multiphysics_thermo_mechanical_analysis_module,
            244 => TypeFeatureFilter.FeatureType.Finite_element_courier_solution_properties,
            245 => TypeFeatureFilter.FeatureType.Finite_element_rcap_analysis_job,
            246 => TypeFeatureFilter.FeatureType.Finite_element_rcap_reporting_object,
            _ => throw new NotSupportedException($"Unsupported Feature Type: {value}")
        };
    }

    /// <summary>
    /// This is a lazy iterator, so nothing runs until the result is enumerated. Call it after all
    /// Consume calls, because it reports whatever they left on the node.
    /// </summary>
    protected IEnumerable<AbsDiagnostics> CollectDiagnostics(XmlElement taskNode)
    {
        // Pushed diagnostics are yielded first, most recent first, because the store is a stack.
        // Popping empties it, so enumerating the result a second time yields only the leftover
        // attributes and elements.
        while (_diagnosticsStack.TryPop(result: out AbsDiagnostics? diag))
        {
            yield return diag;
        }

        // Any attribute still on the task node was not consumed by a Consume call, so each one is
        // reported as unmatched.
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

        // Leftover child elements are reported with their full markup so the original XML can be
        // shown. Text, comment and other non-element nodes are skipped.
        foreach (XmlNode node in taskNode.ChildNodes)
        {
            if (node is not XmlElement element)
                continue;

            AbsDiagnostics diagnostics = new UnmatchedXmlElement { ElementName = element.Name, MarkupText = element.OuterXml, };
            yield return diagnostics;
        }
    }

    /// <summary>
    /// Diagnostics collected while consuming are held until CollectDiagnostics is enumerated.
    /// </summary>
    protected void PushDiagnostics(AbsDiagnostics diagnostics)
    {
        _diagnosticsStack.Push(diagnostics);
    }

    /// <summary>
    /// Each instance has its own stack, so diagnostics are not shared between nodes.
    /// </summary>
    private readonly Stack<AbsDiagnostics> _diagnosticsStack = new();
}
