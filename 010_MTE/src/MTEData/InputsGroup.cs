/*
 * Input group. MTEGroupInputDM reads an optional caption and an optional fields list of child
 * inputs from a YAML mapping. MTEGroupInputVM exposes the caption for editing and passes field
 * assignments down to its children. Cloning takes a clone of the caption and then defers to the
 * base, and equality adds a caption comparison to the base check.
 */
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using YamlDotNet.Core;
using YamlDotNet.RepresentationModel;

namespace MTE.MTEData;

[GTXmlType("MTEGroupInput")]
public sealed class MTEGroupInputDM : AbsMTEInputNodeDM, IDeepCopyable<MTEGroupInputDM>
{
    public const string YamlTypeName = "group";

    [field: GTXmlField("Caption")]
    public TranslatedString Caption { get; set; } = new("");

    public override void FromYaml(YamlNode node)
    {
        if (node.NodeType != YamlNodeType.Mapping)
        {
            throw new YamlParseException($"Expected a mapping, got a {node.NodeType}", node, null);
        }

        var map = (YamlMappingNode)node;
        // A missing caption keeps the empty default. A caption that is present but cannot be
        // parsed as a translated string throws instead.
        if (map.Children.TryGetValue(CaptionName, out var capNode))
        {
            var cap = MTEParser.ParseTranslatedString(capNode);
            if (cap != null)
            {
                Caption = cap;
            }
            else
            {
                throw new YamlParseException("Invalid caption node", capNode, null);
            }
        }
        // The caption is handled before the children, so a bad caption aborts loading before any
        // child is parsed.
        if (map.Children.TryGetValue(FieldsName, out var fieldsNode))
        {
            ChildrenFromYaml(fieldsNode);
        }
    }

    public override MTEGroupInputDM Clone()
    {
        var res = new MTEGroupInputDM();
        res.CloneFrom(this);
        return res;
    }

    public override void CloneFrom(object instance)
    {
        // Takes a clone of the source caption instead of the same reference. The cast throws if
        // the instance is not a group.
        Caption = ((MTEGroupInputDM)instance).Caption.Clone();
        base.CloneFrom(instance);
    }

    public bool Equals(MTEGroupInputDM? other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Short-circuits, so the captions are compared only when the base comparison passes.
        return base.Equals(other) && Caption.Equals(other.Caption);
    }

    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || (obj is MTEGroupInputDM other && Equals(other));

    public override string ToString() => $"MTE Input Group \"{Caption}\" {base.ToString()}";
}

public sealed class MTEGroupInputVM : AbsMTEInputNodeVM
{
    public override MTEGroupInputDM DataModel { get; }

    public MTEGroupInputVM(MTEGroupInputDM dm) : base(dm)
    {
        DataModel = dm;
    }

    public TranslatedString Caption
    {
        get => DataModel.Caption;
        set => this.SetDmProperty(val => DataModel.Caption = val, Caption, value);
    }

    /// <inheritdoc />
    public override bool SetField(string fieldName, string fieldValue)
    {
        // Searches the children in order and stops at the first one that accepts the field. The
        // result is false if none does, including when the group is empty.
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
