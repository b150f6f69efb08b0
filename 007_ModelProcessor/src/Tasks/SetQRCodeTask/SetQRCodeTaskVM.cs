/*
 * Wraps a SetQRCodeTaskDM for the settings view: every property reads straight from the model and
 * sends writes through the base class's SetDmProperty, with the old and new value. The wrapped
 * model is kept in a field and also given to the base constructor, so both work on the same
 * object.
 */
namespace ModelProcessor.Tasks.SetQRCodeTask;

using GTViewModelPalette;
using ModelProcessor;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;

[SettingsView(typeof(SetQRCodeTaskView))]
public sealed class SetQRCodeTaskVM : AbsTaskVM
{
    /// <summary>
    /// Set once in the constructor; the property lambdas capture this field and write into the
    /// model it points to.
    /// </summary>
    private SetQRCodeTaskDM dm;

    public SetQRCodeTaskVM(SetQRCodeTaskDM dm) : base(dm)
    {
        this.dm = dm;
    }

    /// <summary>
    /// Each setter hands SetDmProperty a lambda that assigns the model field, the current value
    /// read through the getter, and the new value; the attribute text names the change.
    /// </summary>
    [UndoRedo("QR code symbol name changed")]
    public string SymbolName { get => this.dm.SymbolName; set => SetDmProperty<string>(newValue => this.dm.SymbolName = newValue, this.SymbolName, value); }

    [UndoRedo("QR code value changed")]
    public string Value { get => this.dm.Value; set => SetDmProperty<string>(newValue => this.dm.Value = newValue, this.Value, value); }

    /// <summary>
    /// The enum properties follow the same pattern with their own type argument, so SetDmProperty
    /// works on typed values rather than text.
    /// </summary>
    [UndoRedo("QR code error correction level changed")]
    public QRCodeErrorCorrectionLevel ErrorCorrectionLevel { get => this.dm.ErrorCorrectionLevel; set => SetDmProperty<QRCodeErrorCorrectionLevel>(newValue => this.dm.ErrorCorrectionLevel = newValue, this.ErrorCorrectionLevel, value); }

    [UndoRedo("QR code encoding changed")]
    public QRCodeEncoding Encoding { get => this.dm.Encoding; set => SetDmProperty<QRCodeEncoding>(newValue => this.dm.Encoding = newValue, this.Encoding, value); }

    [UndoRedo("QR code color changed")]
    public BarcodeColor Color { get => this.dm.Color; set => SetDmProperty<BarcodeColor>(newValue => this.dm.Color = newValue, this.Color, value); }

    [UndoRedo("QR code case sensitivity changed")]
    public bool CaseSensitive { get => this.dm.CaseSensitive; set => SetDmProperty<bool>(newValue => this.dm.CaseSensitive = newValue, this.CaseSensitive, value); }

    [UndoRedo("QR code pixel size changed")]
    public string PixelSize { get => this.dm.PixelSize; set => SetDmProperty<string>(newValue => this.dm.PixelSize = newValue, this.PixelSize, value); }
}
