/*
 * Holds the saved settings of a drawing task that places a Data Matrix symbol: symbol name,
 * encoded value, color and pixel size, each stored under its XML field name. Clone creates a
 * default instance and fills it through CloneFrom, which copies the base state first. Equals and
 * GetHashCode use the same set of values, so equal instances hash alike.
 */
namespace ModelProcessor.Tasks.SetDMCodeTask;

using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

[GTXmlType("SetDMCode")]
[Categorized(Category.DrawingSymbols)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(SetDMCodeTaskVM))]
[TitleKey("Tasks_SetDMCodeTask_Title")]
[DescriptionKey("Tasks_SetDMCodeTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026, 9, 2)]
[ValidForCreoModels(CreoModelKind.Drawing)]
public sealed class SetDMCodeTaskDM : AbsTaskDM, IDeepCopyable<SetDMCodeTaskDM>, IEquatable<SetDMCodeTaskDM>
{
    [field: GTXmlField("SymbolName")]
    public string SymbolName { get; set; } = "DMSymbol";

    [field: GTXmlField("Value")]
    public string Value { get; set; } = "";

    [field: GTXmlField("Color")]
    public BarcodeColor Color { get; set; } = BarcodeColor.Drawing;

    /// <summary>
    /// Kept as text, not as a number, so "1" and "1.0" count as different values in Equals and
    /// GetHashCode.
    /// </summary>
    [field: GTXmlField("PixelSize")]
    public string PixelSize { get; set; } = "1.0";

    /// <summary>
    /// The covariant override returns SetDMCodeTaskDM directly, so the explicit interface member
    /// below needs no cast.
    /// </summary>
    public override SetDMCodeTaskDM Clone()
    {
        SetDMCodeTaskDM clone = new();
        clone.CloneFrom(this);

        return clone;
    }

    SetDMCodeTaskDM IDeepCopyable<SetDMCodeTaskDM>.Clone() => Clone();

    public override void CloneFrom(object instance)
    {
        // A null source fails here with ArgumentNullException before the cast or any copying.
        ArgumentNullException.ThrowIfNull(instance);

        // A source of another type throws InvalidCastException, and no field has been changed yet.
        var other = (SetDMCodeTaskDM)instance;
        base.CloneFrom(other);

        SymbolName = other.SymbolName;
        Value = other.Value;
        Color = other.Color;
        PixelSize = other.PixelSize;
    }

    public bool Equals(SetDMCodeTaskDM? other)
    {
        // Null gives false, the same reference gives true, otherwise base state and then each
        // field are compared.
        return other != null
               && (ReferenceEquals(this, other)
                   || (base.Equals(other)
                       && SymbolName == other.SymbolName
                       && Value == other.Value
                       && Color == other.Color
                       && PixelSize == other.PixelSize));
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is SetDMCodeTaskDM other && Equals(other));
    }

    public override int GetHashCode()
    {
        // Combines the base hash with the four fields that Equals compares, keeping the two
        // methods consistent.
        return HashCode.Combine(base.GetHashCode(), SymbolName, Value, Color, PixelSize);
    }

    public override string ToString()
    {
        return $"{base.ToString()} {{SymbolName: {SymbolName}, Value: {Value}, Color: {Color}, PixelSize: {PixelSize}}}";
    }
}
