/*
 * Describes a file path input node and the file type filter its browse dialog uses.
 * MTEFilePathInputFileExtension pairs a filter pattern with a translated description, and
 * MTEFilePathInputDM holds the caption, tooltip, watermark, dialog title, default and current
 * path, a save flag and one such extension. FromYaml checks that the node is a mapping, reads the
 * name and each optional key through MTEParser helpers, then rebuilds the extension from a nested
 * mapping. Clone and CloneFrom copy every property, calling Clone on the translated strings and on
 * the extension.
 */
using CyraRel.Attributes;

using ModelProcessorControls.DataClasses;

using NLog;

namespace MTE.MTEData;

[GTXmlType("MTEFilePathExtension")]
public sealed class MTEFilePathInputFileExtension :
    ModelBase,
    IDeepCopyable<MTEFilePathInputFileExtension>
{
    /// <summary>
    /// Static key nodes used to look up entries in the nested file extension mapping read by
    /// MTEFilePathInputDM.FromYaml.
    /// </summary>
    public static readonly YamlDotNet.RepresentationModel.YamlScalarNode ExtensionName = new("extension");

    public static readonly YamlDotNet.RepresentationModel.YamlScalarNode DescriptionName = new("description");

    /// <summary>
    /// The backing fields are nullable, but both properties are required, so every object
    /// initializer must set them and the getters' null-forgiving reads rely on that.
    /// </summary>
    [GTXmlField("Description")]
    private TranslatedString? _description;

    [GTXmlField("Extension")]
    private string? _extension;

    /// <summary>
    /// <see cref="TranslatedString"/> Translations for this File Extension description, 
    /// usually set at first when deserializing from YAML.
    /// </summary>
    public required TranslatedString Description
    {
        get => _description!;
        set => SetProperty(ref _description, value);
    }

    /// <summary>
    /// The file extension to be used. Usually set at first when deserializing from YAML.
    /// </summary>
    public required string Extension
    {
        get => _extension!;
        set => SetProperty(ref _extension, value);
    }

    /// <inheritdoc />
    public MTEFilePathInputFileExtension Clone()
    {
        // Both required properties must be set here; the description is cloned and the extension
        // string is passed as is.
        MTEFilePathInputFileExtension extension = new() { Description = Description?.Clone()!, Extension = Extension };
        return extension;
    }

    /// <inheritdoc />
    public void CloneFrom(object instance)
    {
        Description = ((MTEFilePathInputFileExtension)instance).Description.Clone();
        Extension = ((MTEFilePathInputFileExtension)instance).Extension;
    }

    /// <inheritdoc />
    public bool Equals(MTEFilePathInputFileExtension? other)
    {
        if (other == null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // object.Equals handles a null description on either side before calling the description's
        // own Equals; extensions compare as ordinal strings.
        return Equals(Description, other.Description) && Extension == other.Extension;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is MTEFilePathInputFileExtension other && Equals(other);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        return $"MTE File Extension *.{Extension} ({Description})";
    }

    /// <summary>
    /// Explicit ICloneable implementation that forwards to the typed Clone.
    /// </summary>
    object ICloneable.Clone()
    {
        return Clone();
    }
}

[GTXmlType("MTEFilePathInput")]
public sealed class MTEFilePathInputDM : AbsMTEInputNodeDM, IDeepCopyable<MTEFilePathInputDM>
{
    /// <summary>
    /// Pattern used when YAML gives no extension, or when an extension mapping omits the extension
    /// key.
    /// </summary>
    private const string DefaultFileExtension = "*.*";

    /// <summary>
    /// FromYaml starts from a clone of this shared description, while the property initializer
    /// below uses this instance directly.
    /// </summary>
    private static readonly TranslatedString DefaultFileDescription = new TranslatedString("All Files")
        .AddLang("de", "Alle Dateitypen");

    /// <summary>
    /// The Yaml Name of this class.
    /// </summary>
    public const string YamlTypeName = "filePath";

    [field: GTXmlField("Watermark")]
    public TranslatedString Watermark { get; set; } = new("");

    [field: GTXmlField("Tooltip")]
    public TranslatedString Tooltip { get; set; } = new("");

    [field: GTXmlField("Caption")]
    public TranslatedString Caption { get; set; } = new("");

    [field: GTXmlField("DialogTitle")]
    public TranslatedString DialogTitle { get; set; } = new("");

    [field: GTXmlField("FileExtension")]
    public MTEFilePathInputFileExtension FileExtension { get; set; } = new()
    {
        Description = DefaultFileDescription,
        Extension = DefaultFileExtension
    };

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
        if (node.NodeType != YamlDotNet.RepresentationModel.YamlNodeType.Mapping)
            throw new YamlParseException($"Expected a mapping, got a {node.NodeType}", node);

        YamlDotNet.RepresentationModel.YamlMappingNode map = (YamlDotNet.RepresentationModel.YamlMappingNode)node;
        ParseName(map, YamlTypeName);

        // Each helper gets a setter lambda, so a property changes only when the helper calls it;
        // otherwise the initializer value, such as the empty translated string or false, stays.
        MTEParser.MaybeLoadTranslatedString(map, val => Caption = val, CaptionName);
        MTEParser.MaybeLoadTranslatedString(map, val => Tooltip = val, TooltipName);
        MTEParser.MaybeLoadTranslatedString(map, val => Watermark = val, WatermarkName);
        MTEParser.MaybeLoadTranslatedString(map, val => DialogTitle = val, DialogTitleName);
        MTEParser.MaybeLoadBoolean(map, val => SaveDialog = val, SaveDialogName);
        // One default fills both DefaultValue and Value so a newly loaded input starts at its
        // default path.
        MTEParser.MaybeLoadString(map, val =>
        {
            DefaultValue = val;
            Value = val;
        }, DefaultValueName);

        if (map.Children.TryGetValue(FileExtensionName, out YamlDotNet.RepresentationModel.YamlNode? extNode))
        {
            if (extNode.NodeType == YamlDotNet.RepresentationModel.YamlNodeType.Mapping)
            {
                YamlDotNet.RepresentationModel.YamlMappingNode extMap = (YamlDotNet.RepresentationModel.YamlMappingNode)extNode;
                // The locals start from the defaults so a mapping with only one key still yields a
                // complete extension, and the old FileExtension is replaced as a whole: with only
                // a description given, the pattern resets to *.*.
                string extension = DefaultFileExtension;
                TranslatedString descr = DefaultFileDescription.Clone();
                // A lone star becomes *.* and any other value gets a *. prefix, so pdf becomes
                // *.pdf.
                MTEParser.MaybeLoadString(extMap, val => extension = val == "*" ? val + ".*" : "*." + val,
                    MTEFilePathInputFileExtension.ExtensionName);
                MTEParser.MaybeLoadTranslatedString(extMap, val => descr = val,
                    MTEFilePathInputFileExtension.DescriptionName);
                FileExtension = new MTEFilePathInputFileExtension() { Description = descr, Extension = extension };
            }
            else
            {
                // An extension given as a scalar or a sequence is an error rather than being
                // ignored.
                throw new YamlParseException($"The {FileExtensionName.Value} value must be a mapping", extNode);
            }
        }
    }

    #endregion

    #region IDeepCopyable

    public override MTEFilePathInputDM Clone()
    {
        MTEFilePathInputDM c = new();
        c.CloneFrom(this);
        return c;
    }

    public override void CloneFrom(object instance)
    {
        Caption = ((MTEFilePathInputDM)instance).Caption.Clone();
        Watermark = ((MTEFilePathInputDM)instance).Watermark.Clone();
        Tooltip = ((MTEFilePathInputDM)instance).Tooltip.Clone();
        DialogTitle = ((MTEFilePathInputDM)instance).DialogTitle.Clone();
        // The extension is cloned as well, so the copy holds the result of Clone instead of the
        // source's reference.
        FileExtension = ((MTEFilePathInputDM)instance).FileExtension.Clone();
        DefaultValue = ((MTEFilePathInputDM)instance).DefaultValue;
        Value = ((MTEFilePathInputDM)instance).Value;
        SaveDialog = ((MTEFilePathInputDM)instance).SaveDialog;
        base.CloneFrom(instance);
    }

    #endregion

    #region IEquatable

    public bool Equals(MTEFilePathInputDM? other)
    {
        if (other == null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // Equality covers every property including the extension, whose Equals compares both
        // description and pattern.
        return base.Equals(other) && Caption.Equals(other.Caption) && Watermark.Equals(other.Watermark)
            && Tooltip.Equals(other.Tooltip)
            && DialogTitle.Equals(other.DialogTitle)
            && FileExtension.Equals(other.FileExtension)
            && DefaultValue == other.DefaultValue
            && SaveDialog == other.SaveDialog
            && Value == other.Value;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(this, obj))
            return true;
        return obj is MTEFilePathInputDM other && Equals(other);
    }

    #endregion

    /// <inheritdoc />
    public override string ToString()
    {
        return "MTE File Path Input " +
            $"{Caption}: \"{Value}\" (default value {DefaultValue}) {base.ToString()}, " +
            $"Tooltip: {Tooltip}, Watermark: {Watermark}, " +
            $"Browse Dialog Title {DialogTitle} for file extension {FileExtension} " +
            $"(Save {SaveDialog})";
    }
}
