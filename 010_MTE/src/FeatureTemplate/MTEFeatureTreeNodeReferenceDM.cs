/*
 * A tree node that points at a feature by name, at the n-th surface in a model, or at both.
 * FromYaml reads three optional scalar keys: the shared value key for the feature name, "surface"
 * and "model". It then requires the feature name or the model name to be non-blank. Clone copies
 * all three strings, and Equals compares them ordinally on top of the base node's equality.
 */
using MTE.MTEData;
using YamlDotNet.RepresentationModel;
using CyraRel.Attributes;
using System;

namespace MTE.FeatureTemplate;

[GTXmlType("MTEFeatureTreeReferenceNode")]
public sealed class MTEFeatureTreeNodeReferenceDM : AbsMTEFeatureTreeNodeDM, IFromYaml
{
    public const string TypeIdName = "reference";

    public override string Type => TypeIdName;

    [field: GTXmlField("NodeValue")]
    public string NodeValue { get; set; } = "";

    [field: GTXmlField("Model")]
    public string Model { get; set; } = "";

    [field: GTXmlField("Surface")]
    public string Surface { get; set; } = "";


    public override void FromYaml(YamlNode node)
    {
        if (node.NodeType != YamlNodeType.Mapping) {
            throw new YamlParseException($"Expected mapping as tree child, got {node.NodeType}", node);
        }
        YamlMappingNode mNode = (YamlMappingNode)node;
        NodeKindFromYaml(mNode);
        // Unlike the other value nodes, a missing value key is allowed here, and NodeValue then
        // keeps its current value.
        if (mNode.Children.TryGetValue(AbsMTEFeatureTreeNodeDM.ValueName, out var valueSNode)) {
            if (valueSNode.NodeType != YamlNodeType.Scalar) {
                throw new YamlParseException($"Expected scalar reference name value, got {valueSNode.NodeType}", valueSNode);
            }
            NodeValue = ((YamlScalarNode)valueSNode).Value ?? "";
        }
        // Any of the three keys may carry a non-scalar value, and each such case throws with the
        // offending node.
        if (mNode.Children.TryGetValue(surfaceNodeName, out var surfaceNode)) {
            if (surfaceNode.NodeType != YamlNodeType.Scalar) {
                throw new YamlParseException($"Expected scalar n-th surface value, got {surfaceNode.NodeType}", surfaceNode);
            }
            Surface = ((YamlScalarNode)surfaceNode).Value ?? "";
        }
        if (mNode.Children.TryGetValue(modelNodeName, out var modelSNode)) {
            if (modelSNode.NodeType != YamlNodeType.Scalar) {
                throw new YamlParseException($"Expected scalar model name, got {modelSNode.NodeType}", modelSNode);
            }
            Model = ((YamlScalarNode)modelSNode).Value ?? "";
        }
        // This check runs on the property values after parsing, so a value kept from an earlier
        // parse can satisfy it. Whitespace counts as blank. For example, a mapping with only
        // surface: 2 throws, while model: Part alone passes with an empty NodeValue.
        if (string.IsNullOrWhiteSpace(NodeValue) && string.IsNullOrWhiteSpace(Model)) {
            throw new YamlParseException($"Reference Nodes are expected to have at least a feature name (value) or a model name", mNode);
        }
    }
    private static readonly YamlScalarNode surfaceNodeName = new YamlScalarNode("surface");
    private static readonly YamlScalarNode modelNodeName = new YamlScalarNode("model");
    public override MTEFeatureTreeNodeReferenceDM Clone()
    {
        MTEFeatureTreeNodeReferenceDM instance = new MTEFeatureTreeNodeReferenceDM();
        instance.CloneFrom(this);
        return instance;
    }
    /// <summary>
    /// The cast throws for a source of another type. All three strings are copied before the base
    /// fields.
    /// </summary>
    public override void CloneFrom(object instance)
    {
        NodeValue = ((MTEFeatureTreeNodeReferenceDM)instance).NodeValue;
        Surface = ((MTEFeatureTreeNodeReferenceDM)instance).Surface;
        Model = ((MTEFeatureTreeNodeReferenceDM)instance).Model;
        base.CloneFrom(instance);
    }
    public bool Equals(MTEFeatureTreeNodeReferenceDM? other)
    {
        return other is not null &&
                (ReferenceEquals(this, other) ||
                (
                    base.Equals(other) &&
                    NodeValue.Equals(other.NodeValue, StringComparison.Ordinal) &&
                    Surface.Equals(other.Surface, StringComparison.Ordinal) &&
                    Model.Equals(other.Model, StringComparison.Ordinal)
                )
            );
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is MTEFeatureTreeNodeReferenceDM other && Equals(other));
    }
        
    public override string ToString()
    {
        // For example, NodeValue "Hole", Surface "2" and Model "Part" give '<base> to name "Hole"
        // / n-th surface 2 in model "Part"'.
        return $"{base.ToString()} to name \"{NodeValue}\" / n-th surface {Surface} in model \"{Model}\"";
    }
}
