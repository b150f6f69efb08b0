using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.EditParameterFromSymbolTextTask;


/// <summary>
/// Η κλάση <c>EditParameterFromSymbolTextTaskVM</c>
/// είναι το μοντέλο για την όψη του task που επικαιροποιεί ή δημιουργεί παραμέτρους από το κείμενο συμβόλων του μοντέλου.
/// </summary>
[SettingsView(typeof(EditParameterFromSymbolTextTaskView))]
public sealed class EditParameterFromSymbolTextTaskVM : AbsTaskVM
{
    /// <summary>
    /// The properties below read and write this instance directly, so it must be assigned before
    /// any binding reads them.
    /// </summary>
    private EditParameterFromSymbolTextTaskDM dm;

    public EditParameterFromSymbolTextTaskVM(EditParameterFromSymbolTextTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    #region Properties

    /// <inheritdoc cref="EditParameterFromSymbolTextTaskDM.SymbolTexts"/>
    public ObservableCollection<RegexValueTriple> SymbolTexts
    {
        get => dm.SymbolTexts;
        // SetDmProperty gets the current value and the new one and runs the setter delegate to
        // store the value on the data model.
        set => SetDmProperty(newValue => dm.SymbolTexts = newValue, SymbolTexts, value);
    }
    
    /// <inheritdoc cref="EditParameterFromSymbolTextTaskDM.WriteTo"/>
    public WriteSymbolTextTo WriteTo
    {
        get => dm.WriteTo;
        set => SetDmProperty(newValue => dm.WriteTo = newValue, WriteTo, value);
    }
    #endregion
}
