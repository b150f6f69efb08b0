/*
 * Wraps a SetDMCodeTaskDM for the settings view: each property reads straight from the model and
 * routes writes through the base class's SetDmProperty. The wrapped model is kept in a field and
 * passed to the base constructor.
 */
namespace ModelProcessor.Tasks.SetDMCodeTask;

using GTViewModelPalette;
using ModelProcessor;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;

[SettingsView(typeof(SetDMCodeTaskView))]
public sealed class SetDMCodeTaskVM : AbsTaskVM
{
    /// <summary>
    /// The same model given to the base constructor; the property setters write through this
    /// reference.
    /// </summary>
    private SetDMCodeTaskDM dm;

    public SetDMCodeTaskVM(SetDMCodeTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    /// <summary>
    /// SetDmProperty receives a setter lambda, the current value and the new one; the attribute
    /// text names this change.
    /// </summary>
    [UndoRedo("Data Matrix symbol name changed")]
    public string SymbolName { get => this.dm.SymbolName; set => SetDmProperty<string>(newValue => this.dm.SymbolName = newValue, this.SymbolName, value); }

    [UndoRedo("Data Matrix value changed")]
    public string Value { get => this.dm.Value; set => SetDmProperty<string>(newValue => this.dm.Value = newValue, this.Value, value); }

    [UndoRedo("Data Matrix color changed")]
    public BarcodeColor Color { get => this.dm.Color; set => SetDmProperty<BarcodeColor>(newValue => this.dm.Color = newValue, this.Color, value); }

    [UndoRedo("Data Matrix pixel size changed")]
    public string PixelSize { get => this.dm.PixelSize; set => SetDmProperty<string>(newValue => this.dm.PixelSize = newValue, this.PixelSize, value); }
}
