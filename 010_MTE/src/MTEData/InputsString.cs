/*
 * String input. MTEStringInputDM loads a named text field from a YAML mapping, along with an
 * optional caption, tooltip, watermark and default value. MTEStringInputVM exposes these
 * properties for editing and sets Value when a field assignment names this input. Loading a
 * default also sets Value, so a freshly parsed input starts at its default. Cloning copies every
 * property and clones the three translated strings. Equality compares all of them plus the base
 * state.
 */
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using YamlDotNet.Core;
using YamlDotNet.RepresentationModel;

namespace MTE.MTEData;

[GTXmlType("MTEStringInput")]
public sealed class MTEStringInputDM : AbsMTEInputNodeDM, IDeepCopyable<MTEStringInputDM>
{
    public const string YamlTypeName = "string";
    
    
    [field: GTXmlField("Watermark")]
    public TranslatedString Watermark { get; set; } = new("");

    [field: GTXmlField("Tooltip")]
    public TranslatedString Tooltip { get; set; } = new("");

    [field: GTXmlField("Caption")]
    public TranslatedString Caption { get; set; } = new("");

    [field: GTXmlField("DefaultValue")]
    public string DefaultValue { get; set; } = "";

    [field: GTXmlField("Value")]
    public string Value { get; set; } = "";

    /// <inheritdoc />
    public override void FromYaml(YamlNode node)
    {
        if (node.NodeType != YamlNodeType.Mapping)
        {
            throw new YamlParseException($"Expected a mapping, got a {node.NodeType}", node, null);
        }

        var map = (YamlMappingNode)node;
        // The name is read before the optional entries, and ParseName also receives the "string"
        // type tag.
        ParseName(map, YamlTypeName);

        MTEParser.MaybeLoadTranslatedString(map, val => Caption = val, CaptionName);
        MTEParser.MaybeLoadTranslatedString(map, val => Tooltip = val, TooltipName);
        MTEParser.MaybeLoadTranslatedString(map, val => Watermark = val, WatermarkName);
        // A default value is written to both DefaultValue and Value in one callback. For example,
        // a default of "abc" leaves Value as "abc" until it is edited.
        MTEParser.MaybeLoadString(map, val => {DefaultValue = val; Value = val;} , DefaultValueName);
    }
    
    public override MTEStringInputDM Clone()
    {
        var res = new MTEStringInputDM();
        res.CloneFrom(this);
        return res;
    }

    public override void CloneFrom(object instance)
    {
        // The three translated strings are cloned rather than shared, and the two plain strings
        // are assigned directly. The cast throws if the instance is not a string input.
        Caption = ((MTEStringInputDM)instance).Caption.Clone();
        Watermark = ((MTEStringInputDM)instance).Watermark.Clone();
        Tooltip = ((MTEStringInputDM)instance).Tooltip.Clone();
        DefaultValue = ((MTEStringInputDM)instance).DefaultValue;
        Value = ((MTEStringInputDM)instance).Value;
        base.CloneFrom(instance);
    }

    public bool Equals(MTEStringInputDM? other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Value takes part in equality, so an input edited away from its default no longer equals
        // an unedited copy of itself.
        return base.Equals(other) && Caption.Equals(other.Caption) && Watermark.Equals(other.Watermark) && Tooltip.Equals(other.Tooltip) && DefaultValue == other.DefaultValue &&
               Value == other.Value;
    }

    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || (obj is MTEStringInputDM other && Equals(other));

    public override string ToString() => $"MTE String Input {Caption}: \"{Value}\" (default value {DefaultValue}) {base.ToString()}, Tooltip: {Tooltip}, Watermark: {Watermark}";
}
public sealed class MTEStringInputVM : AbsMTEInputNodeVM
{
    public override MTEStringInputDM DataModel { get; }

    public MTEStringInputVM(MTEStringInputDM dm) : base(dm)
    {
        DataModel = dm;
    }

    /// <inheritdoc />
    public override bool SetField(string fieldName, string fieldValue)
    {
        // Uses the static Equals, which is true when both sides are null and otherwise defers to
        // Name's own Equals. On a match, the Value property setter is used so the change goes
        // through SetDmProperty.
        if (Equals(DataModel.Name, fieldName))
        {
            Value = fieldValue;
            return true;
        }
        return false;
    }

    /// <inheritdoc />
    public override bool SetField(string fieldName, bool fieldValue) => false;

    public TranslatedString Tooltip
    {
        get => DataModel.Tooltip;
        set => this.SetDmProperty(val => DataModel.Tooltip = val, Tooltip, value);
    }

    public TranslatedString Watermark
    {
        get => DataModel.Watermark;
        set => this.SetDmProperty(val => DataModel.Watermark = val, Watermark, value);
    }

    public TranslatedString Caption
    {
        get => DataModel.Caption;
        set => this.SetDmProperty(val => DataModel.Caption = val, Caption, value);
    }

    /// <summary>
    /// The setter edits only DefaultValue and leaves Value untouched, unlike loading, which sets
    /// both.
    /// </summary>
    public string DefaultValue
    {
        get => DataModel.DefaultValue;
        set => this.SetDmProperty(val => DataModel.DefaultValue = val, DefaultValue, value);
    }

    public string Value
    {
        get => DataModel.Value;
        set => this.SetDmProperty(val => DataModel.Value = val, Value, value);
    }
}
