/*
 * A tree node holding a double value. The value is stored as the raw YAML scalar text and is not
 * parsed as a number here. FromYaml needs a mapping with a scalar under the shared value key, and
 * Clone, Equals and ToString include that text along with the base node's state.
 */
using MTE.MTEData;
using YamlDotNet.RepresentationModel;
using CyraRel.Attributes;
using System;

namespace MTE.FeatureTemplate;

[GTXmlType("MTEFeatureTreeDoubleNode")]
public sealed class MTEFeatureTreeNodeDoubleDM : AbsMTEFeatureTreeNodeDM, IFromYaml	
{
    public const string TypeIdName = "double";

    public override string Type => TypeIdName;

    [field: GTXmlField("NodeValue")]
    public string NodeValue { get; set; } = "";

    public override void FromYaml(YamlNode node)
    {
        if (node.NodeType != YamlNodeType.Mapping) {
            throw new YamlParseException($"Expected mapping as tree child, got {node.NodeType}", node);
        }
        YamlMappingNode nNode = (YamlMappingNode)node;
        NodeKindFromYaml(nNode);
        // The value key is required: a missing key throws, and so does a value that is a sequence
        // or a mapping.
        if (nNode.Children.TryGetValue(AbsMTEFeatureTreeNodeDM.ValueName, out var valueSNode)) {
            if (valueSNode.NodeType != YamlNodeType.Scalar) {
                throw new YamlParseException($"Expected scalar double value, got {valueSNode.NodeType}", valueSNode);
            }
            // A null scalar becomes "". For example, value: 2.50 stores "2.50", which is not equal
            // to a node that stores "2.5".
            NodeValue = ((YamlScalarNode)valueSNode).Value ?? "";
        } else {
            throw new YamlParseException($"Double Nodes are expected to have a value", nNode);
        }
    }

    public override MTEFeatureTreeNodeDoubleDM Clone()
    {
        MTEFeatureTreeNodeDoubleDM instance = new MTEFeatureTreeNodeDoubleDM();
        instance.CloneFrom(this);
        return instance;
    }
    public override void CloneFrom(object instance)
    {
        // The cast throws if the source is a different node type. The node's own field is copied
        // before the base fields.
        NodeValue = ((MTEFeatureTreeNodeDoubleDM)instance).NodeValue;
        base.CloneFrom(instance);
    }
    public bool Equals(MTEFeatureTreeNodeDoubleDM? other)
    {
        return other is not null &&
                (ReferenceEquals(this, other) ||
                (
                    base.Equals(other) &&
                    NodeValue.Equals(other.NodeValue, StringComparison.Ordinal)
                )
            );
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is MTEFeatureTreeNodeDoubleDM other && Equals(other));
    }

    public override string ToString()
    {
        // For example, a value of 2.5 appends ' double value: "2.5"' to the base text.
        return base.ToString() + $" double value: \"{NodeValue}\"";
    }
}
