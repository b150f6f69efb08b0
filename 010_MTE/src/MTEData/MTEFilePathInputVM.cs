using ModelProcessorControls.DataClasses;

namespace MTE.MTEData;

/// <summary>
/// View model for a file path input; only string updates that match the node name apply to it.
/// </summary>
public sealed class MTEFilePathInputVM : AbsMTEInputNodeVM
{
    /// <inheritdoc />
    public override MTEFilePathInputDM DataModel { get; }

    /// <summary>
    /// Creates a new <see cref="MTEFilePathInputVM"/> instance using the given <paramref name="dm"/>.
    /// </summary>
    /// <param name="dm">The source <see cref="MTEFilePathInputDM"/> to use.</param>
    public MTEFilePathInputVM(MTEFilePathInputDM dm) : base(dm)
    {
        DataModel = dm;
    }

    /// <inheritdoc />
    public override bool SetField(string fieldName, string fieldValue)
    {
        // The match is on the data model's name; a non-matching name returns false so the caller
        // can go on searching.
        if (Equals(DataModel.Name, fieldName))
        {
            Value = fieldValue;
            return true;
        }

        return false;
    }

    /// <inheritdoc />
    public override bool SetField(string fieldName, bool fieldValue)
    {
        // A file path has no boolean value, so boolean updates are never consumed here.
        return false;
    }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFilePathInputDM.Tooltip"/> field.
    /// </summary>
    public TranslatedString Tooltip { get => DataModel.Tooltip; set => this.SetDmProperty(v => DataModel.Tooltip = v, Tooltip, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFilePathInputDM.Watermark"/> field.
    /// </summary>
    public TranslatedString Watermark { get => DataModel.Watermark; set => this.SetDmProperty(v => DataModel.Watermark = v, Watermark, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFilePathInputDM.Caption"/> field.
    /// </summary>
    public TranslatedString Caption { get => DataModel.Caption; set => this.SetDmProperty(v => DataModel.Caption = v, Caption, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFilePathInputDM.DialogTitle"/> field.
    /// </summary>
    public TranslatedString DialogTitle { get => DataModel.DialogTitle; set => this.SetDmProperty(v => DataModel.DialogTitle = v, DialogTitle, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFilePathInputDM.FileExtension"/> field.
    /// </summary>
    public MTEFilePathInputFileExtension FileExtension { get => DataModel.FileExtension; set => this.SetDmProperty(v => DataModel.FileExtension = v, FileExtension, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFilePathInputDM.DefaultValue"/> field.
    /// </summary>
    public string DefaultValue { get => DataModel.DefaultValue; set => this.SetDmProperty(v => DataModel.DefaultValue = v, DefaultValue, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFilePathInputDM.Value"/> field.
    /// </summary>
    public string Value { get => DataModel.Value; set => this.SetDmProperty(v => DataModel.Value = v, Value, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFilePathInputDM.SaveDialog"/> field.
    /// </summary>
    public bool SaveDialog { get => DataModel.SaveDialog; set => this.SetDmProperty(v => DataModel.SaveDialog = v, SaveDialog, value); }
}
