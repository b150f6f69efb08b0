/*
 * A tree node holding an integer value kept as raw scalar text. FromYaml needs a mapping with a
 * scalar under the shared value key. Clone, Equals and ToString carry this text alongside the base
 * node's state.
 */
using MTE.MTEData;
using YamlDotNet.RepresentationModel;
using CyraRel.Attributes;
using System;

namespace MTE.FeatureTemplate;

[GTXmlType("MTEFeatureTreeIntNode")]
public sealed class MTEFeatureTreeNodeIntDM : AbsMTEFeatureTreeNodeDM, IFromYaml
{
    public const string TypeIdName = "int";

    public override string Type => TypeIdName;

    [field: GTXmlField("NodeValue")]
    public string NodeValue { get; set; } = "";

    public override void FromYaml(YamlNode node)
    {
        if (node.NodeType != YamlNodeType.Mapping) {
            throw new YamlParseException($"Expected mapping as tree child, got {node.NodeType}", node);
        }
        YamlMappingNode nNode = (YamlMappingNode)node;
        // The base class's fields are read from the same mapping before the value key is checked.
        NodeKindFromYaml(nNode);
        // A missing value key throws, and so does a non-scalar value, while a null scalar is
        // stored as "".
        if (nNode.Children.TryGetValue(AbsMTEFeatureTreeNodeDM.ValueName, out var valueSNode)) {
            if (valueSNode.NodeType != YamlNodeType.Scalar) {
                throw new YamlParseException($"Expected scalar int value, got {valueSNode.NodeType}", valueSNode);
            }
            NodeValue = ((YamlScalarNode)valueSNode).Value ?? "";
        } else {
            throw new YamlParseException($"Int Nodes are expected to have a value", nNode);
        }
    }

    public override MTEFeatureTreeNodeIntDM Clone()
    {
        MTEFeatureTreeNodeIntDM instance = new MTEFeatureTreeNodeIntDM();
        instance.CloneFrom(this);
        return instance;
    }
    public override void CloneFrom(object instance)
    {
        // The cast throws for a source of another node type. The base fields are copied after
        // NodeValue.
        NodeValue = ((MTEFeatureTreeNodeIntDM)instance).NodeValue;
        base.CloneFrom(instance);
    }
    public bool Equals(MTEFeatureTreeNodeIntDM? other)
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
        return ReferenceEquals(this, obj) || (obj is MTEFeatureTreeNodeIntDM other && Equals(other));
    }

    public override string ToString()
    {
        // For example, a value of 42 appends ' int value: "42"' to the base node's text.
        return base.ToString() + $" int value: \"{NodeValue}\"";
    }
}
