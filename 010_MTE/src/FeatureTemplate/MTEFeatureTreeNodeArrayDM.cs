/*
 * An array node in a feature tree, holding an ordered list of child tree nodes. FromYaml needs a
 * mapping with a sequence under the shared value key and rebuilds the children from it through the
 * base class's ParseTreeChildren. Clone deep-copies the children, Equals compares them in order,
 * and ToString lists them inside brackets.
 */
using MTE.MTEData;
using YamlDotNet.RepresentationModel;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System;
using CyraRel.Attributes;
using System.Linq;

namespace MTE.FeatureTemplate;

[GTXmlType("MTEFeatureTreeArrayNode")]
public sealed class MTEFeatureTreeNodeArrayDM : AbsMTEFeatureTreeNodeDM, IFromYaml
{
    /// <summary>
    /// This is the type identifier that Type reports for array nodes.
    /// </summary>
    public const string TypeIdName = "array";

    public override string Type => TypeIdName;

    [field: GTXmlField("Children")]
    public ObservableCollection<AbsMTEFeatureTreeNodeDM> Children { get; set; } = new ();


    public override void FromYaml(YamlNode node)
    {
        if (node.NodeType != YamlNodeType.Mapping) {
            throw new YamlParseException($"Expected mapping as tree child, got {node.NodeType}", node);
        }
        YamlMappingNode mNode = (YamlMappingNode)node;
        // The base class reads its own node fields from the same mapping before the value is
        // checked.
        NodeKindFromYaml(mNode);
        if (mNode.Children.TryGetValue(AbsMTEFeatureTreeNodeDM.ValueName, out var valueSNode)) {
            // The type is checked before Clear runs, so a value of the wrong type throws and
            // leaves the existing children in place.
            if (valueSNode.NodeType != YamlNodeType.Sequence) {
                throw new YamlParseException($"Expected sequence array value, got {valueSNode.NodeType}", valueSNode);
            }
            Children.Clear();
            foreach (var vChild in AbsMTEFeatureTreeNodeDM.ParseTreeChildren((YamlSequenceNode)valueSNode)) {
                Children.Add(vChild);
            }
        } else {
            // Unlike the reference node, an array node cannot omit its value, and a missing value
            // throws. An empty sequence is accepted and gives no children.
            throw new YamlParseException($"Array Nodes are expected to have a value", mNode);
        }

    }

    public override MTEFeatureTreeNodeArrayDM Clone()
    {
        MTEFeatureTreeNodeArrayDM instance = new MTEFeatureTreeNodeArrayDM();
        instance.CloneFrom(this);
        return instance;
    }
    public override void CloneFrom(object instance)
    {
        // This assigns a new collection filled with each child's Clone, so the copy and the source
        // do not share one collection.
        Children = new(((MTEFeatureTreeNodeArrayDM)instance).Children.Select(c => c.Clone()));
        base.CloneFrom(instance);
    }
    public bool Equals(MTEFeatureTreeNodeArrayDM? other)
    {
        return other is not null &&
                (ReferenceEquals(this, other) ||
                (
                    base.Equals(other) &&
                    Children.SequenceEqual(other.Children)
                )
            );
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is MTEFeatureTreeNodeArrayDM other && Equals(other));
    }

    public override string ToString() {
        // For example, two children appear as "<base> with children [<child1>, <child2>]", and an
        // empty list ends in "[]".
        return $"{base.ToString()} with children [{string.Join(", ", Children.Select(c => c.ToString()))}]";
    }
}
