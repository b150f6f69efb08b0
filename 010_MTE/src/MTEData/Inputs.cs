/*
 * Top-level input container. MTEInputsDM reads only the optional fields list of a YAML mapping
 * into its children. MTEInputsVM forwards field assignments to its child view models until one
 * accepts. Clone creates an empty instance and fills it through CloneFrom, which only defers to
 * the base.
 */
using System.Diagnostics.CodeAnalysis;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using YamlDotNet.Core;
using YamlDotNet.RepresentationModel;

namespace MTE.MTEData;

/// <summary>
/// A mostly invisible grouping construct for inputs. Used to allow input nodes at the top level of template YAML.
/// </summary>
[GTXmlType("MTEInputs")]
public sealed class MTEInputsDM : AbsMTEInputNodeDM, IDeepCopyable<MTEInputsDM>
{
    public override void FromYaml(YamlNode node)
    {
        if (node.NodeType != YamlNodeType.Mapping)
        {
            throw new YamlParseException($"Expected Mapping as input node, got {node.NodeType}", node, null);
        }

        var map = (YamlMappingNode)node;
        // Without a fields key the children are left as they are. Every other key in the mapping
        // is ignored, including any name or caption.
        if (map.Children.TryGetValue(FieldsName, out var fieldsNode))
        {
            ChildrenFromYaml(fieldsNode);
        }
    }

    public override MTEInputsDM Clone()
    {
        var res = new MTEInputsDM();
        res.CloneFrom(this);
        return res;
    }

    public override void CloneFrom(object instance)
    {
        base.CloneFrom(instance);
    }

    /// <summary>
    /// This class adds no state of its own, so after the null and identity checks the result is
    /// whatever the base comparison decides.
    /// </summary>
    public bool Equals(MTEInputsDM? other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return base.Equals(other);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || (obj is MTEInputsDM other && Equals(other));

    public override string ToString() => $"MTE Inputs {base.ToString()}";
}

public sealed class MTEInputsVM : AbsMTEInputNodeVM
{
    /// <summary>
    /// Narrows the base DataModel to the concrete type; the same instance is also passed to the
    /// base constructor.
    /// </summary>
    public override MTEInputsDM DataModel { get; }

    public MTEInputsVM(MTEInputsDM dm) : base(dm)
    {
        DataModel = dm;
    }

    /// <inheritdoc />
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "A lot of input node types.")]
    public override bool SetField(string fieldName, string fieldValue)
    {
        // Children are tried in order and the first one that returns true wins. If two children
        // accept the same field name, only the earlier one is set. The result is false when there
        // are no children or none accepts.
        foreach (var child in Children)
        {
            if (child.SetField(fieldName, fieldValue))
            {
                return true;
            }
        }

        return false;
    }

    /// <inheritdoc />
    public override bool SetField(string fieldName, bool fieldValue)
    {
        // Same first-match search as the string overload, for boolean values.
        foreach (var child in Children)
        {
            if (child.SetField(fieldName, fieldValue))
            {
                return true;
            }
        }

        return false;
    }
}
