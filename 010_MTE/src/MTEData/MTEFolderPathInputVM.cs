using ModelProcessorControls.DataClasses;

namespace MTE.MTEData;

/// <summary>
/// View model for a folder path input; it has no children, so nothing is forwarded.
/// </summary>
public sealed class MTEFolderPathInputVM : AbsMTEInputNodeVM
{
    /// <inheritdoc />
    public override MTEFolderPathInputDM DataModel { get; }

    /// <summary>
    /// Creates a new <see cref="MTEFolderPathInputVM"/> instance using the given <paramref name="dm"/>.
    /// </summary>
    /// <param name="dm">The source <see cref="MTEFolderPathInputDM"/> to use.</param>
    public MTEFolderPathInputVM(MTEFolderPathInputDM dm) : base(dm)
    {
        DataModel = dm;
    }

    /// <inheritdoc />
    public override bool SetField(string fieldName, string fieldValue)
    {
        // Only an exact match on the node name sets the folder value; otherwise false tells the
        // caller to keep searching.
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
        // A folder path holds no boolean, so boolean updates are always declined.
        return false;
    }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFolderPathInputDM.Tooltip"/> field.
    /// </summary>
    public TranslatedString Tooltip { get => DataModel.Tooltip; set => this.SetDmProperty(v => DataModel.Tooltip = v, Tooltip, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFolderPathInputDM.Watermark"/> field.
    /// </summary>
    public TranslatedString Watermark { get => DataModel.Watermark; set => this.SetDmProperty(v => DataModel.Watermark = v, Watermark, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFolderPathInputDM.Caption"/> field.
    /// </summary>
    public TranslatedString Caption { get => DataModel.Caption; set => this.SetDmProperty(v => DataModel.Caption = v, Caption, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFolderPathInputDM.DialogTitle"/> field.
    /// </summary>
    public TranslatedString DialogTitle { get => DataModel.DialogTitle; set => this.SetDmProperty(v => DataModel.DialogTitle = v, DialogTitle, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFolderPathInputDM.DefaultValue"/> field.
    /// </summary>
    public string DefaultValue { get => DataModel.DefaultValue; set => this.SetDmProperty(v => DataModel.DefaultValue = v, DefaultValue, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFolderPathInputDM.Value"/> field.
    /// </summary>
    public string Value { get => DataModel.Value; set => this.SetDmProperty(v => DataModel.Value = v, Value, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTEFolderPathInputDM.SaveDialog"/> field.
    /// </summary>
    public bool SaveDialog { get => DataModel.SaveDialog; set => this.SetDmProperty(v => DataModel.SaveDialog = v, SaveDialog, value); }
}
