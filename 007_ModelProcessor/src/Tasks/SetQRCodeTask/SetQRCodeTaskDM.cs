/*
 * Holds the saved settings of a drawing task that places a QR code symbol: symbol name, encoded
 * value, error correction level, encoding, color, case sensitivity and pixel size, each stored
 * under its XML field name. Clone creates a default instance and fills it through CloneFrom, which
 * copies the base state first. Equals and GetHashCode cover the same seven values plus the base
 * state.
 */
namespace ModelProcessor.Tasks.SetQRCodeTask;

using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

[GTXmlType("SetQRCode")]
[Categorized(Category.DrawingSymbols)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(SetQRCodeTaskVM))]
[TitleKey("Tasks_SetQRCodeTask_Title")]
[DescriptionKey("Tasks_SetQRCodeTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026, 9, 2)]
[ValidForCreoModels(CreoModelKind.Drawing)]
public sealed class SetQRCodeTaskDM : AbsTaskDM, IDeepCopyable<SetQRCodeTaskDM>, IEquatable<SetQRCodeTaskDM>
{
    [field: GTXmlField("SymbolName")]
    public string SymbolName { get; set; } = "QRSymbol";

    [field: GTXmlField("Value")]
    public string Value { get; set; } = "";

    /// <summary>
    /// New tasks start with High error correction and EightBit encoding unless a saved value
    /// replaces them.
    /// </summary>
    [field: GTXmlField("ErrorCorrectionLevel")]
    public QRCodeErrorCorrectionLevel ErrorCorrectionLevel { get; set; } = QRCodeErrorCorrectionLevel.High;

    [field: GTXmlField("Encoding")]
    public QRCodeEncoding Encoding { get; set; } = QRCodeEncoding.EightBit;

    [field: GTXmlField("Color")]
    public BarcodeColor Color { get; set; } = BarcodeColor.Drawing;

    [field: GTXmlField("CaseSensitive")]
    public bool CaseSensitive { get; set; } = true;

    /// <summary>
    /// Kept as text, so "1" and "1.0" differ in Equals and GetHashCode.
    /// </summary>
    [field: GTXmlField("PixelSize")]
    public string PixelSize { get; set; } = "1.0";

    /// <summary>
    /// The covariant return lets the explicit IDeepCopyable member below return this result without
    /// a cast.
    /// </summary>
    public override SetQRCodeTaskDM Clone()
    {
        SetQRCodeTaskDM clone = new();
        clone.CloneFrom(this);

        return clone;
    }

    SetQRCodeTaskDM IDeepCopyable<SetQRCodeTaskDM>.Clone() => Clone();

    public override void CloneFrom(object instance)
    {
        // A null source is rejected before the cast, so nothing is copied.
        ArgumentNullException.ThrowIfNull(instance);

        // A source of another type throws InvalidCastException before any field changes.
        var other = (SetQRCodeTaskDM)instance;
        base.CloneFrom(other);

        SymbolName = other.SymbolName;
        Value = other.Value;
        ErrorCorrectionLevel = other.ErrorCorrectionLevel;
        Encoding = other.Encoding;
        Color = other.Color;
        CaseSensitive = other.CaseSensitive;
        PixelSize = other.PixelSize;
    }

    /// <summary>
    /// Null gives false, the same reference gives true, otherwise base state is compared first and
    /// then the seven fields, stopping at the first mismatch.
    /// </summary>
    public bool Equals(SetQRCodeTaskDM? other)
    {
        return other != null
               && (ReferenceEquals(this, other)
                   || (base.Equals(other)
                       && SymbolName == other.SymbolName
                       && Value == other.Value
                       && ErrorCorrectionLevel == other.ErrorCorrectionLevel
                       && Encoding == other.Encoding
                       && Color == other.Color
                       && CaseSensitive == other.CaseSensitive
                       && PixelSize == other.PixelSize));
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is SetQRCodeTaskDM other && Equals(other));
    }

    public override int GetHashCode()
    {
        // This passes eight values, the most that one HashCode.Combine call takes, so hashing one
        // more field needs a different way of combining.
        return HashCode.Combine(base.GetHashCode(), SymbolName, Value, ErrorCorrectionLevel, Encoding, Color, CaseSensitive, PixelSize);
    }

    public override string ToString()
    {
        return $"{base.ToString()} {{SymbolName: {SymbolName}, Value: {Value}, ErrorCorrectionLevel: {ErrorCorrectionLevel}, Encoding: {Encoding}, Color: {Color}, CaseSensitive: {CaseSensitive}, PixelSize: {PixelSize}}}";
    }
}
