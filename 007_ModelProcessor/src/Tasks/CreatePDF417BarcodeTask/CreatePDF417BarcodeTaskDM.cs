/*
 * Holds the settings of a task that places a PDF417 barcode symbol on Creo drawings: symbol name,
 * value to encode, error-correction level, color, and pixel size and slim values kept as text.
 * Each setting maps to an XML field, and initializers give a new task its defaults. Clone and
 * CloneFrom copy base state and then every setting. Equals and GetHashCode both use base state
 * plus the same six settings, so equal instances hash alike.
 */
using System;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.CreatePDF417BarcodeTask
{
    [GTXmlType("CreatePDF417Barcode")]
    [Categorized(Category.DrawingSymbols)]
    [TaskColor(TaskColor.Adding)]
    [TaskViewModel(typeof(CreatePDF417BarcodeTaskVM))]
    [TitleKey("Tasks_CreatePDF417BarcodeTask_Title")]
    [DescriptionKey("Tasks_CreatePDF417BarcodeTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 09, 2)]
    [ValidForCreoModels(CreoModelKind.Drawing)]
    [HelpKey("mp_Task_CreatePDF417BarcodeSymbol")]
    public sealed class CreatePDF417BarcodeTaskDM : AbsTaskDM, IDeepCopyable<CreatePDF417BarcodeTaskDM>
    {
        [field: GTXmlField("SymbolName")]
        public string SymbolName { get; set; } = "BCSymbol";

        [field: GTXmlField("Value")]
        public string Value { get; set; } = "";

        [field: GTXmlField("ErrorCorrectionLevel")]
        public PDF417ErrorCorrectionLevel ErrorCorrectionLevel { get; set; } = PDF417ErrorCorrectionLevel.Auto;

        [field: GTXmlField("Color")]
        public BarcodeColor Color { get; set; } = BarcodeColor.Drawing;

        /// <summary>
        /// Both pixel values are strings that nothing here parses, so "1.0" and "1" count as
        /// unequal.
        /// </summary>
        [field: GTXmlField("PixelSize")]
        public string PixelSize { get; set; } = "1.0";

        [field: GTXmlField("PixelSlim")]
        public string PixelSlim { get; set; } = "0.0";

        public override CreatePDF417BarcodeTaskDM Clone()
        {
            CreatePDF417BarcodeTaskDM clone = new CreatePDF417BarcodeTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        CreatePDF417BarcodeTaskDM IDeepCopyable<CreatePDF417BarcodeTaskDM>.Clone()
        {
            return Clone();
        }

        public override void CloneFrom(object instance)
        {
            // Null throws ArgumentNullException; an object of another type throws
            // InvalidCastException at the cast.
            ArgumentNullException.ThrowIfNull(instance, nameof(instance));

            CreatePDF417BarcodeTaskDM other = (CreatePDF417BarcodeTaskDM)instance;

            base.CloneFrom(other);

            SymbolName = other.SymbolName;
            Value = other.Value;
            ErrorCorrectionLevel = other.ErrorCorrectionLevel;
            Color = other.Color;
            PixelSize = other.PixelSize;
            PixelSlim = other.PixelSlim;
        }

        public bool Equals(CreatePDF417BarcodeTaskDM? other)
        {
            // Null gives false, the same reference gives true without further checks, otherwise
            // base state and all six settings must match; strings compare ordinally and
            // case-sensitively.
            return other is not null
                && (ReferenceEquals(this, other)
                    || (base.Equals(other)
                        && SymbolName == other.SymbolName
                        && Value == other.Value
                        && ErrorCorrectionLevel == other.ErrorCorrectionLevel
                        && Color == other.Color
                        && PixelSize == other.PixelSize
                        && PixelSlim == other.PixelSlim));
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || (obj is CreatePDF417BarcodeTaskDM e && Equals(e));
        }

        public override int GetHashCode()
        {
            // Combines exactly the members Equals compares, keeping equal instances on equal
            // hashes; changing any setting changes the hash, so an instance must not be changed
            // while it is a dictionary key or set member.
            return HashCode.Combine(base.GetHashCode(), SymbolName, Value, ErrorCorrectionLevel, Color, PixelSize, PixelSlim);
        }

        public override string ToString()
        {
            return $"{base.ToString()} {{SymbolName: {SymbolName}, Value: {Value}, ErrorCorrectionLevel: {ErrorCorrectionLevel}, Color: {Color}, PixelSize: {PixelSize}, PixelSlim: {PixelSlim}}}";
        }
    }
}
