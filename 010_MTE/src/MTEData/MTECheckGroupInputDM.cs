/*
 * Holds the data of a check group input node: a translated caption, a boolean default and a
 * current value, plus child nodes read from the same YAML mapping. FromYaml checks that the node
 * is a mapping, reads the name, caption and default, then passes any fields entry to
 * ChildrenFromYaml. Clone builds an empty node and fills it through CloneFrom, which copies this
 * class's properties before the base part.
 */
using CyraRel.Attributes;

using ModelProcessorControls.DataClasses;

using NLog;

namespace MTE.MTEData;

[GTXmlType("MTECheckGroupInput")]
public sealed class MTECheckGroupInputDM : AbsMTEInputNodeDM, IDeepCopyable<MTECheckGroupInputDM>
{
    /// <summary>
    /// The Yaml Name of this class.
    /// </summary>
    public const string YamlTypeName = "checkGroup";

    [field: GTXmlField("Caption")]
    public TranslatedString Caption { get; set; } = new("");

    [field: GTXmlField("DefaultValue")]
    public bool DefaultValue { get; set; }

    [field: GTXmlField("Value")]
    public bool Value { get; set; }

    #region YAML Input

    /// <inheritdoc />
    public override void FromYaml(YamlDotNet.RepresentationModel.YamlNode node)
    {
        // Any other node kind, such as a scalar or a sequence, is rejected here, so the cast below
        // cannot fail.
        if (node.NodeType != YamlDotNet.RepresentationModel.YamlNodeType.Mapping)
            throw new YamlParseException($"Expected a mapping, got a {node.NodeType}", node);

        YamlDotNet.RepresentationModel.YamlMappingNode map = (YamlDotNet.RepresentationModel.YamlMappingNode)node;
        ParseName(map, YamlTypeName);

        // Keys are looked up by name, so their order in the YAML does not matter; a missing
        // caption keeps the empty translated string from the initializer.
        if (map.Children.TryGetValue(CaptionName, out YamlDotNet.RepresentationModel.YamlNode? captionNode))
        {
            TranslatedString? captionString = MTEParser.ParseTranslatedString(captionNode);
            if (captionString != null)
                Caption = captionString;
            else
                throw new YamlParseException("Invalid caption node", captionNode);
        }

        if (map.Children.TryGetValue(DefaultValueName, out YamlDotNet.RepresentationModel.YamlNode? d))
        {
            if (d.NodeType == YamlDotNet.RepresentationModel.YamlNodeType.Scalar)
            {
                // bool.TryParse accepts only true or false, ignoring case and surrounding
                // whitespace: "True" parses, while "yes" or "1" reaches the exception below.
                if (bool.TryParse(((YamlDotNet.RepresentationModel.YamlScalarNode)d).Value, out bool b))
                {
                    // Value is seeded with the default so a freshly loaded node starts at its
                    // default; without the key both stay false.
                    DefaultValue = b;
                    Value = b;
                }
                else
                {
                    throw new YamlParseException("Could not parse boolean: " + ((YamlDotNet.RepresentationModel.YamlScalarNode)d).Value, d);
                }
            }
            else
            {
                throw new YamlParseException("Invalid default value node", d);
            }
        }

        if (map.Children.TryGetValue(FieldsName, out YamlDotNet.RepresentationModel.YamlNode? fieldChild))
        {
            // Create the childs
            ChildrenFromYaml(fieldChild);
        }
    }

    #endregion

    #region IDeepCopyable

    public override MTECheckGroupInputDM Clone()
    {
        MTECheckGroupInputDM c = new();
        c.CloneFrom(this);
        return c;
    }

    public override void CloneFrom(object instance)
    {
        // The cast throws if instance is not a check group, and the caption is taken through Clone
        // instead of sharing the source's reference.
        Caption = ((MTECheckGroupInputDM)instance).Caption.Clone();
        Value = ((MTECheckGroupInputDM)instance).Value;
        DefaultValue = ((MTECheckGroupInputDM)instance).DefaultValue;
        base.CloneFrom(instance);
    }

    #endregion

    #region IEquatable

    public bool Equals(MTECheckGroupInputDM? other)
    {
        if (other == null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // Equal only if base state, caption, value and default all match; a node set to true with
        // default false differs from one with both false.
        return base.Equals(other) && Caption.Equals(other.Caption) && Value.Equals(other.Value)
            && DefaultValue.Equals(other.DefaultValue);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(this, obj))
            return true;
        return obj is MTECheckGroupInputDM other && Equals(other);
    }

    #endregion

    /// <inheritdoc />
    public override string ToString()
    {
        return "MTE Input Check Group " +
            $"\"{Caption}\" set to {Value} (Default {DefaultValue}) {base.ToString()}";
    }
}
