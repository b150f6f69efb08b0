/*
 * View model for the symbol-deleting task that exposes the data model's Symbols list for binding.
 * Assigning a new list goes through SetDmProperty, which writes it back to the data model.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.DeleteSymbolTask;

namespace ModelProcessor.Tasks.DeleteSymbolTask;

[SettingsView(typeof(DeleteSymbolTaskView))]
public sealed class DeleteSymbolTaskVM(DeleteSymbolTaskDM dm)
    : AbsTaskVM(dm)
{
    public ObservableCollection<RegexValueQuadruple> Symbols
    {
        get => dm.Symbols;
        // The lambda stores the new list on the data model. The current list and the incoming
        // value are passed along with it.
        set => SetDmProperty(newValue => dm.Symbols = newValue,
                             Symbols,
                             value);
    }
}
