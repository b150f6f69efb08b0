using ModelProcessorControls.DataClasses;

namespace MTE.MTEData;

/// <summary>
/// View model for a check group; string updates go only to the children, while boolean updates can
/// target the group itself.
/// </summary>
public sealed class MTECheckGroupInputVM : AbsMTEInputNodeVM
{
    /// <inheritdoc />
    public override MTECheckGroupInputDM DataModel { get; }

    /// <summary>
    /// Creates a new <see cref="MTECheckGroupInputVM"/> instance using the given <paramref name="dm"/>.
    /// </summary>
    /// <param name="dm">The source <see cref="MTECheckGroupInputDM"/> to use.</param>
    public MTECheckGroupInputVM(MTECheckGroupInputDM dm) : base(dm)
    {
        DataModel = dm;
    }

    /// <inheritdoc />
    public override bool SetField(string fieldName, string fieldValue)
    {
        // The group holds no string value, so a string update is only passed down; the first child
        // that accepts it stops the search.
        foreach (AbsMTEInputNodeVM vm in Children)
        {
            if (vm.SetField(fieldName, fieldValue))
                return true;
        }

        return false;
    }

    /// <inheritdoc />
    public override bool SetField(string fieldName, bool fieldValue)
    {
        // A name match sets the group's own checkbox and stops here, so a child with the same name
        // is never reached.
        if (Equals(DataModel.Name, fieldName))
        {
            Value = fieldValue;
            return true;
        }

        // Depth-first search: each child forwards to its own children before the next sibling is
        // tried.
        foreach (AbsMTEInputNodeVM vm in Children)
        {
            if (vm.SetField(fieldName, fieldValue))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTECheckGroupInputDM.Caption"/> field.
    /// </summary>
    public TranslatedString Caption { get => DataModel.Caption; set => this.SetDmProperty(v => DataModel.Caption = v, Caption, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTECheckGroupInputDM.Value"/> field.
    /// </summary>
    public bool Value { get => DataModel.Value; set => this.SetDmProperty(v => DataModel.Value = v, Value, value); }

    /// <summary>
    /// Creates a shortcut property for the <see cref="MTECheckGroupInputDM.DefaultValue"/> field.
    /// </summary>
    public bool DefaultValue { get => DataModel.DefaultValue; set => this.SetDmProperty(v => DataModel.DefaultValue = v, DefaultValue, value); }
}
