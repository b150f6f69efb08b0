/*
 * Wraps a CreatePDF417BarcodeTaskDM in bindable properties for the settings view named in
 * SettingsView. Getters read the model; setters hand SetDmProperty a lambda that writes the model,
 * the current value, the new value and the property name, under an UndoRedo label. The constructor
 * passes the model to the base class and keeps the same reference in _data.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.CreatePDF417BarcodeTask
{
    [SettingsView(typeof(CreatePDF417BarcodeTaskView))]
    public sealed class CreatePDF417BarcodeTaskVM : AbsTaskVM
    {
        /// <summary>
        /// Set by the constructor; every accessor reads and writes it.
        /// </summary>
        private CreatePDF417BarcodeTaskDM _data;

        public CreatePDF417BarcodeTaskVM(CreatePDF417BarcodeTaskDM dm) : base(dm)
        {
            _data = dm;
        }

        [UndoRedo("PDF417 symbol name changed")]
        public string SymbolName
        {
            get { return _data.SymbolName; }
            set { SetDmProperty(v => _data.SymbolName = v, SymbolName, value, nameof(SymbolName)); }
        }

        [UndoRedo("PDF417 value changed")]
        public string Value
        {
            get { return _data.Value; }
            set { SetDmProperty(v => _data.Value = v, Value, value, nameof(Value)); }
        }

        [UndoRedo("PDF417 error correction level changed")]
        public PDF417ErrorCorrectionLevel ErrorCorrectionLevel
        {
            get { return _data.ErrorCorrectionLevel; }
            // Enum and string properties follow one pattern, so adding a setting takes a model
            // property that CloneFrom, Equals and GetHashCode cover, a matching property here, and
            // an UndoRedo label.
            set { SetDmProperty(v => _data.ErrorCorrectionLevel = v, ErrorCorrectionLevel, value, nameof(ErrorCorrectionLevel)); }
        }

        [UndoRedo("PDF417 color changed")]
        public BarcodeColor Color
        {
            get { return _data.Color; }
            set { SetDmProperty(v => _data.Color = v, Color, value, nameof(Color)); }
        }

        [UndoRedo("PDF417 pixel size changed")]
        public string PixelSize
        {
            get { return _data.PixelSize; }
            set { SetDmProperty(v => _data.PixelSize = v, PixelSize, value, nameof(PixelSize)); }
        }

        [UndoRedo("PDF417 pixel slim value changed")]
        public string PixelSlim
        {
            get { return _data.PixelSlim; }
            set { SetDmProperty(v => _data.PixelSlim = v, PixelSlim, value, nameof(PixelSlim)); }
        }
    }
}
