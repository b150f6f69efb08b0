/*
 * Exposes the settings of a CreateQrDotMatrixTaskDM as bindable properties for the settings view
 * named in SettingsView. It mirrors the DM dot-matrix view model and adds error-correction level,
 * encoding and case sensitivity. Each getter reads the model held in _data. Each setter passes
 * SetDmProperty a lambda that writes the model, the current value, the new value and the property
 * name, and the UndoRedo attribute supplies the label for that change. The constructor hands the
 * same model to the base class and to _data.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.SetQRCodeTask;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.CreateQrDotMatrixTask
{
    [SettingsView(typeof(CreateQrDotMatrixTaskView))]
    public sealed class CreateQrDotMatrixTaskVM : AbsTaskVM
    {
        /// <summary>
        /// Set by the constructor; every getter and setter reads and writes it.
        /// </summary>
        private CreateQrDotMatrixTaskDM _data;

        public CreateQrDotMatrixTaskVM(CreateQrDotMatrixTaskDM dm) : base(dm)
        {
            _data = dm;
        }

        [UndoRedo("QR dot matrix coordinate system name changed")]
        public string CoordinateSystemName
        {
            get { return _data.CoordinateSystemName; }
            set { SetDmProperty(v => _data.CoordinateSystemName = v, CoordinateSystemName, value, nameof(CoordinateSystemName)); }
        }

        [UndoRedo("QR dot matrix group name changed")]
        public string GroupName
        {
            get { return _data.GroupName; }
            set { SetDmProperty(v => _data.GroupName = v, GroupName, value, nameof(GroupName)); }
        }

        [UndoRedo("QR dot matrix value changed")]
        public string QRValue
        {
            get { return _data.QRValue; }
            // QRValue accepts any string, an empty one included, with no check in this class.
            set { SetDmProperty(v => _data.QRValue = v, QRValue, value, nameof(QRValue)); }
        }

        [UndoRedo("QR dot matrix error correction level changed")]
        public QRCodeErrorCorrectionLevel ErrorCorrectionLevel
        {
            get { return _data.ErrorCorrectionLevel; }
            // Enum settings go through the same SetDmProperty call as strings; the old value comes
            // from the getter, which reads _data.
            set { SetDmProperty(v => _data.ErrorCorrectionLevel = v, ErrorCorrectionLevel, value, nameof(ErrorCorrectionLevel)); }
        }

        [UndoRedo("QR dot matrix encoding changed")]
        public QRCodeEncoding Encoding
        {
            get { return _data.Encoding; }
            set { SetDmProperty(v => _data.Encoding = v, Encoding, value, nameof(Encoding)); }
        }

        [UndoRedo("QR dot matrix case sensitivity changed")]
        public bool CaseSensitive
        {
            get { return _data.CaseSensitive; }
            // Stored as given; nothing in this class applies the flag to QRValue.
            set { SetDmProperty(v => _data.CaseSensitive = v, CaseSensitive, value, nameof(CaseSensitive)); }
        }

        [UndoRedo("QR dot matrix gap size changed")]
        public string GapSize
        {
            get { return _data.GapSize; }
            // Gap size stays text here as in the model; no parsing or range check happens before
            // it is written.
            set { SetDmProperty(v => _data.GapSize = v, GapSize, value, nameof(GapSize)); }
        }

        [UndoRedo("QR dot matrix start mapkeys option changed")]
        public bool StartMapkeysAfterCreation
        {
            get { return _data.StartMapkeysAfterCreation; }
            // This flag and the three mapkey scripts below follow the same getter and setter
            // pattern, each with its own undo label.
            set { SetDmProperty(v => _data.StartMapkeysAfterCreation = v, StartMapkeysAfterCreation, value, nameof(StartMapkeysAfterCreation)); }
        }

        [UndoRedo("QR dot matrix alternative geometry mapkey changed")]
        public string ConstructAlternativeGeometryMapkey
        {
            get { return _data.ConstructAlternativeGeometryMapkey; }
            set { SetDmProperty(v => _data.ConstructAlternativeGeometryMapkey = v, ConstructAlternativeGeometryMapkey, value, nameof(ConstructAlternativeGeometryMapkey)); }
        }

        [UndoRedo("QR dot matrix pattern mapkey changed")]
        public string PatternAlternativeGeometryMapkey
        {
            get { return _data.PatternAlternativeGeometryMapkey; }
            set { SetDmProperty(v => _data.PatternAlternativeGeometryMapkey = v, PatternAlternativeGeometryMapkey, value, nameof(PatternAlternativeGeometryMapkey)); }
        }

        [UndoRedo("QR dot matrix geometry mapkey changed")]
        public string ConstructGeometryMapkey
        {
            get { return _data.ConstructGeometryMapkey; }
            set { SetDmProperty(v => _data.ConstructGeometryMapkey = v, ConstructGeometryMapkey, value, nameof(ConstructGeometryMapkey)); }
        }
    }
}
