/*
 * The top node of a feature tree, holding the list of root-level tree nodes. Unlike the child node
 * types, its YAML is a bare sequence rather than a mapping, and it has no value key. Clone
 * deep-copies the children, and Equals compares them in order.
 */
using MTE.MTEData;
using YamlDotNet.RepresentationModel;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System;
using CyraRel.Attributes;
using System.Linq;

namespace MTE.FeatureTemplate;


[GTXmlType("MTEFeatureTreeRootNode")]
public sealed class MTEFeatureTreeNodeRootDM : AbsMTEFeatureTreeNodeDM, IFromYaml
{
    [field: GTXmlField("Children")]
    public ObservableCollection<AbsMTEFeatureTreeNodeDM> Children { get; set; } = new();

    /// <summary>
    /// A literal "tree" is used here, where the other node types use a TypeIdName constant.
    /// </summary>
    public override string Type => "tree";


    /// <summary>
    /// NodeKindFromYaml is not called, because a sequence has no mapping keys for the base fields.
    /// The type check runs before Clear, so wrong input throws and leaves the old children in
    /// place. An empty sequence gives a root with no children.
    /// </summary>
    public override void FromYaml(YamlNode node)
    {
        if (node.NodeType != YamlNodeType.Sequence) {
            throw new YamlParseException($"Expected a list of root nodes, got a {node.NodeType}", node);
        }
        Children.Clear();
        foreach (var nChild in AbsMTEFeatureTreeNodeDM.ParseTreeChildren((YamlSequenceNode)node)) {
            Children.Add(nChild);
        }
    }

    public override MTEFeatureTreeNodeRootDM Clone()
    {
        MTEFeatureTreeNodeRootDM instance = new MTEFeatureTreeNodeRootDM();
        instance.CloneFrom(this);
        return instance;
    }
    public override void CloneFrom(object instance)
    {
        // Each child is cloned into a new collection, so editing the copy's list does not change
        // the source's list.
        Children = new(((MTEFeatureTreeNodeRootDM)instance).Children.Select(c => c.Clone()));
        base.CloneFrom(instance);
    }
    public bool Equals(MTEFeatureTreeNodeRootDM? other)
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
        return ReferenceEquals(this, obj) || (obj is MTEFeatureTreeNodeRootDM other && Equals(other));
    }

    public override string ToString() {
        // For example, two children give "<base>: [<child1>, <child2>]".
        return $"{base.ToString()}: [{string.Join(", ", Children.Select(c => c.ToString()))}]";
    }
}
