/*
 * A rename step: it holds the name of a feature and the name it is renamed to. It fills both from
 * a YAML mapping, copies them through Clone and CloneFrom, and compares them with ordinal equality
 * on top of the base step's own equality. For example, the mapping {rename: Foo, to: Bar} gives
 * Name "Foo" and To "Bar".
 */
using System;
using CyraRel.Attributes;
using MTE.MTEData;
using YamlDotNet.RepresentationModel;

namespace MTE.FeatureTemplate;

[GTXmlType("MTERenameFeature")]
public sealed class MTEFeatureRenameStepDM : AbsMTEFeatureGenerationStepDM, IFromYaml{
    [field: GTXmlField("Name")]
    public string Name { get; set; } = "";

    [field: GTXmlField("RenameTo")]
    public string To { get; set; } = "";

    /// <summary>
    /// Any node other than a mapping throws. The keys "to" and "rename" are both optional, and a
    /// missing key leaves the current value as it was, so parsing into a reused instance can keep
    /// earlier values.
    /// </summary>
    public void FromYaml(YamlNode node)
    {
        if (node.NodeType != YamlNodeType.Mapping) {
            throw new YamlParseException($"Expected mapping as Rename node, got {node.NodeType}", node);
        }
        YamlMappingNode mNode = (YamlMappingNode)node;
        if (mNode.Children.TryGetValue(ToName, out var toNode)) {
            if (toNode.NodeType != YamlNodeType.Scalar) {
                throw new YamlParseException($"Expected scalar new name, got {toNode.NodeType}", toNode);
            }
            // A scalar with a null value becomes the empty string, so To is never set to null.
            To = ((YamlScalarNode)toNode).Value ?? "";
        }
        if (mNode.Children.TryGetValue(YamlKey, out var nameNode)) {
            if (nameNode.NodeType != YamlNodeType.Scalar) {
                throw new YamlParseException($"Expected scalar name, got {nameNode.NodeType}", nameNode);
            }
            Name = ((YamlScalarNode)nameNode).Value ?? "";
        }

    }
    private static readonly YamlScalarNode ToName = new YamlScalarNode("to");
    /// <summary>
    /// This key is public, unlike the "to" key, and it holds the feature's current name rather than
    /// the new one.
    /// </summary>
    public static readonly YamlScalarNode YamlKey = new YamlScalarNode("rename");


    public override MTEFeatureRenameStepDM Clone()
    {
        MTEFeatureRenameStepDM instance = new MTEFeatureRenameStepDM();
        // Clone builds a blank instance and fills it through CloneFrom, so a new field only needs
        // copying in one place.
        instance.CloneFrom(this);
        return instance;
    }

    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException if the source is not a rename step. This class's
        // fields are copied first, and then the base copies its own.
        Name = ((MTEFeatureRenameStepDM)instance).Name;
        To = ((MTEFeatureRenameStepDM)instance).To;
        base.CloneFrom(instance);
    }

    public bool Equals(MTEFeatureRenameStepDM? other) {
        // Ordinal comparison is case-sensitive, so "Foo" and "foo" count as different names. The
        // base must also match.
        return other is not null && (ReferenceEquals(this, other) || (base.Equals(other) && Name.Equals(other.Name, StringComparison.Ordinal) && To.Equals(other.To, StringComparison.Ordinal)));
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is MTEFeatureRenameStepDM other && Equals(other));
    }

    public override string ToString() {
        return $"{base.ToString()} - Rename {Name} to {To}";
    }
}
