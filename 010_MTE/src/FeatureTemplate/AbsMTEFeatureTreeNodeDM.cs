/*
 * Abstract base for feature tree node data models that load from YAML and can be cloned.
 * NodeKindFromYaml reads NodeKind from a node's required "element" scalar. ParseTreeChildren walks
 * a YAML sequence of child mappings and picks a concrete node class from each mapping's "type"
 * scalar: int, double, reference or array. It then hands the whole mapping to that node's
 * FromYaml. The base CloneFrom copies NodeKind, and both equality and ToString are based on it.
 */
using CyraRel;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using MTE.MTEData;
using YamlDotNet.Core;
using YamlDotNet.RepresentationModel;

namespace MTE.FeatureTemplate;

public abstract class AbsMTEFeatureTreeNodeDM : IFromYaml, ICloneable
{
    /// <summary>
    /// Keys looked up in node mappings, held as scalar nodes so they can be used directly as keys
    /// into YamlMappingNode.Children.
    /// </summary>
    public static readonly YamlScalarNode ElementName = new("element");
    public static readonly YamlScalarNode YamlTypeName = new("type");
    public static readonly YamlScalarNode ValueName = new("value");
    public abstract string Type { get; }

    [field: GTXmlField("NodeKind")]
    public string NodeKind { get; set; } = "";

    /// <inheritdoc />
    public abstract void FromYaml(YamlNode node);

    /// <summary>
    /// Requires an "element" key whose value is a non-blank scalar. A missing key, a non-scalar
    /// value, or an empty or whitespace-only value each throws, and in those cases NodeKind is left
    /// unchanged.
    /// </summary>
    protected void NodeKindFromYaml(YamlMappingNode node)
    {
        if (node.Children.TryGetValue(ElementName, out var kindNode))
        {
            if (kindNode.NodeType != YamlNodeType.Scalar)
            {
                throw new YamlParseException($"Expected Tree Node elements to have a scalar kind", kindNode,
                    null);
            }

            var kindScalar = (YamlScalarNode)kindNode;
            if (string.IsNullOrWhiteSpace(kindScalar.Value))
            {
                throw new YamlParseException("Expected Tree Nodes to have an element ID", kindScalar, null);
            }

            NodeKind = kindScalar.Value;
        }
        else
        {
            throw new YamlParseException("Expected Tree Nodes to have an explicit element ID", node, null);
        }
    }

    /// <summary>
    ///     Parses a list of tree children and adds them to the parent.
    /// </summary>
    /// <param name="node">The child list to parse.</param>
    /// <returns>A list of children.</returns>
    /// <exception cref="YamlParseException">Thrown if the children list structure is bad somehow.</exception>
    protected static IEnumerable<AbsMTEFeatureTreeNodeDM> ParseTreeChildren(YamlSequenceNode node)
    {
        // This is a lazy iterator, so nothing is parsed and nothing throws until the caller
        // enumerates. Children are yielded in sequence order, and enumeration stops with an
        // exception at the first bad child.
        foreach (var childNode in node.Children)
        {
            if (childNode.NodeType != YamlNodeType.Mapping)
            {
                throw new YamlParseException($"Expected mapping as feature tree child, got {childNode.NodeType}", childNode, null);
            }

            var childMap = (YamlMappingNode)childNode;
            // A child needs both an "element" key and a "type" key; each missing key is reported
            // by its own exception below.
            if (childMap.Children.ContainsKey(ElementName))
            {
                if (childMap.Children.TryGetValue(YamlTypeName, out var typeNode))
                {
                    if (typeNode.NodeType != YamlNodeType.Scalar)
                    {
                        throw new YamlParseException($"Expected scalar element type, got {typeNode.NodeType}", typeNode, null);
                    }

                    var typeScalar = (YamlScalarNode)typeNode;

                    // The type string is matched exactly and case-sensitively, so "Int" falls into
                    // the unknown-type branch. A scalar whose value is null gets its own message.
                    AbsMTEFeatureTreeNodeDM dm = typeScalar.Value switch
                    {
                        "int" => new MTEFeatureTreeNodeIntDM(),
                        "double" => new MTEFeatureTreeNodeDoubleDM(),
                        "reference" => new MTEFeatureTreeNodeReferenceDM(),
                        "array" => new MTEFeatureTreeNodeArrayDM(),
                        null => throw new YamlParseException($"Unexpected null value in tree node type", typeScalar, null),
                        _ => throw new YamlParseException($"Unknown tree node type {typeScalar.Value}", typeScalar, null)
                    };
                    // The concrete node receives the entire child mapping, including the element
                    // and type entries.
                    dm.FromYaml(childMap);
                    yield return dm;
                }
                else
                {
                    throw new YamlParseException("Expected type in element", childMap, null);
                }
            }
            else
            {
                // The message shows the mapping's first key/value pair as text, or "<empty>" when
                // the mapping has no entries.
                throw new YamlParseException("Unknown feature tree element \"" + childMap.Children.Select(c => c.ToString()).FirstOrDefault("<empty>") + "\"", childMap, null);   
            }
        }
    }

    /// <summary>
    /// The cast throws InvalidCastException for any instance that is not a tree node. Overrides
    /// should call this base method so NodeKind is copied.
    /// </summary>
    public virtual void CloneFrom(object instance)
    {
        NodeKind = ((AbsMTEFeatureTreeNodeDM)instance).NodeKind;
    }

    /// <inheritdoc />
    object ICloneable.Clone() => Clone();

    public abstract AbsMTEFeatureTreeNodeDM Clone();

    /// <summary>
    /// Uses ordinal comparison, so kinds that differ only in case are not equal.
    /// </summary>
    protected bool Equals(AbsMTEFeatureTreeNodeDM other) => NodeKind.Equals(other.NodeKind, StringComparison.Ordinal);

    public override string ToString() => $"Feature Tree {Type} Node {NodeKind}";
}
