/*
 * Holds the data of a folder path input node: translated caption, tooltip, watermark and dialog
 * title, a default and current path, and a save flag. FromYaml rejects anything but a mapping,
 * reads the name, then loads each optional key through MTEParser helpers; unlike the file path
 * input it has no file extension. Clone creates an empty node and fills it through CloneFrom,
 * which copies this class's properties before the base part.
 */
using CyraRel.Attributes;

using ModelProcessorControls.DataClasses;

using NLog;

namespace MTE.MTEData;

[GTXmlType("MTEFolderPathInput")]
public sealed class MTEFolderPathInputDM : AbsMTEInputNodeDM, IDeepCopyable<MTEFolderPathInputDM>
{
    /// <summary>
    /// The Yaml Name of this class.
    /// </summary>
    public const string YamlTypeName = "folderPath";

    [field: GTXmlField("Watermark")]
    public TranslatedString Watermark { get; set; } = new("");

    [field: GTXmlField("Tooltip")]
    public TranslatedString Tooltip { get; set; } = new("");

    [field: GTXmlField("Caption")]
    public TranslatedString Caption { get; set; } = new("");

    [field: GTXmlField("DialogTitle")]
    public TranslatedString DialogTitle { get; set; } = new("");

    [field: GTXmlField("DefaultValue")]
    public string DefaultValue { get; set; } = "";

    [field: GTXmlField("Value")]
    public string Value { get; set; } = "";

    [field: GTXmlField("SaveDialog")]
    public bool SaveDialog { get; set; }

    #region YAML Input

    /// <inheritdoc />
    public override void FromYaml(YamlDotNet.RepresentationModel.YamlNode node)
    {
        // The mapping check must come before the cast below, which would otherwise throw an
        // InvalidCastException.
        if (node.NodeType != YamlDotNet.RepresentationModel.YamlNodeType.Mapping)
            throw new YamlParseException($"Expected a mapping, got a {node.NodeType}", node);

        YamlDotNet.RepresentationModel.YamlMappingNode map = (YamlDotNet.RepresentationModel.YamlMappingNode)node;
        ParseName(map, YamlTypeName);

        // The setter lambdas leave a property at its initializer value, an empty translated
        // string, an empty path or false, unless the helper calls them.
        MTEParser.MaybeLoadTranslatedString(map, val => Caption = val, CaptionName);
        MTEParser.MaybeLoadTranslatedString(map, val => Tooltip = val, TooltipName);
        MTEParser.MaybeLoadTranslatedString(map, val => Watermark = val, WatermarkName);
        MTEParser.MaybeLoadTranslatedString(map, val => DialogTitle = val, DialogTitleName);
        MTEParser.MaybeLoadBoolean(map, val => SaveDialog = val, SaveDialogName);
        // The default also seeds Value, so right after loading both hold the same path until Value
        // is set elsewhere.
        MTEParser.MaybeLoadString(map, val =>
        {
            DefaultValue = val;
            Value = val;
        }, DefaultValueName);
    }

    #endregion

    #region IDeepCopyable

    public override MTEFolderPathInputDM Clone()
    {
        MTEFolderPathInputDM c = new();
        c.CloneFrom(this);
        return c;
    }

    public override void CloneFrom(object instance)
    {
        // The translated strings are taken through Clone rather than by reference; the paths and
        // the flag copy directly, since string is immutable and bool is a value type.
        Caption = ((MTEFolderPathInputDM)instance).Caption.Clone();
        Watermark = ((MTEFolderPathInputDM)instance).Watermark.Clone();
        Tooltip = ((MTEFolderPathInputDM)instance).Tooltip.Clone();
        DialogTitle = ((MTEFolderPathInputDM)instance).DialogTitle.Clone();
        DefaultValue = ((MTEFolderPathInputDM)instance).DefaultValue;
        Value = ((MTEFolderPathInputDM)instance).Value;
        SaveDialog = ((MTEFolderPathInputDM)instance).SaveDialog;
        base.CloneFrom(instance);
    }

    #endregion

    #region IEquatable

    public bool Equals(MTEFolderPathInputDM? other)
    {
        if (other == null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // Two folder inputs are equal only when base state and all seven properties match;
        // differing only in Value, for example, makes them unequal.
        return base.Equals(other) && Caption.Equals(other.Caption) && Watermark.Equals(other.Watermark)
            && Tooltip.Equals(other.Tooltip)
            && DialogTitle.Equals(other.DialogTitle)
            && DefaultValue == other.DefaultValue
            && Value == other.Value
            && SaveDialog == other.SaveDialog;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(this, obj))
            return true;
        return obj is MTEFolderPathInputDM other && Equals(other);
    }

    #endregion

    /// <inheritdoc />
    public override string ToString()
    {
        return "MTE Folder Path Input " +
            $"{Caption}: \"{Value}\" (default value {DefaultValue}) {base.ToString()}, " +
            $"Tooltip: {Tooltip}, Watermark: {Watermark}, " +
            $"Browse Dialog Title {DialogTitle} " +
            $"(Save {SaveDialog})";
    }
}
