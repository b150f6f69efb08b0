/*
 * Label input, a node that carries only a caption. MTELabelInputDM reads an optional caption from
 * a YAML mapping and ignores every other key, including fields. MTELabelInputVM exposes the
 * caption for editing but never accepts a field assignment. Because of this, the first-match
 * searches in groups and MTEInputsVM move past a label to the next sibling.
 */
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using YamlDotNet.Core;
using YamlDotNet.RepresentationModel;

namespace MTE.MTEData;

[GTXmlType("MTELabelInput")]
public sealed class MTELabelInputDM : AbsMTEInputNodeDM, IDeepCopyable<MTELabelInputDM>
{
    public const string YamlTypeName = "label";   
    
    [field: GTXmlField("Caption")]
    public TranslatedString Caption { get; set; } = new("");

    public override void FromYaml(YamlNode node)
    {
        if (node.NodeType != YamlNodeType.Mapping)
        {
            throw new YamlParseException($"Expected a mapping, got a {node.NodeType}", node, null);
        }

        var map = (YamlMappingNode)node;
        // A missing caption leaves the empty default. A caption that is present but unparseable
        // throws.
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
    }
    
    public override MTELabelInputDM Clone()
    {
        var res = new MTELabelInputDM();
        res.CloneFrom(this);
        return res;
    }

    public override void CloneFrom(object instance)
    {
        // Clones the caption instead of sharing it, then calls the base CloneFrom. A non-label
        // instance throws on the cast.
        Caption = ((MTELabelInputDM)instance).Caption.Clone();
        base.CloneFrom(instance);
    }

    public bool Equals(MTELabelInputDM? other)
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

    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || (obj is MTELabelInputDM other && Equals(other));

    public override string ToString() => $"MTE Input Label \"{Caption}\" {base.ToString()}";
}
public sealed class MTELabelInputVM : AbsMTEInputNodeVM
{
    public override MTELabelInputDM DataModel { get; }

    public MTELabelInputVM(MTELabelInputDM dm) : base(dm)
    {
        DataModel = dm;
    }

    public TranslatedString Caption
    {
        get => DataModel.Caption;
        set => this.SetDmProperty(val => DataModel.Caption = val, Caption, value);
    }

    /// <inheritdoc />
    public override bool SetField(string fieldName, string fieldValue) => false;

    /// <inheritdoc />
    public override bool SetField(string fieldName, bool fieldValue) => false;
}
