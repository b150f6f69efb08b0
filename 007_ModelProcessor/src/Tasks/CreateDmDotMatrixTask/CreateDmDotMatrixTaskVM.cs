/*
 * Exposes each setting of a CreateDmDotMatrixTaskDM as a bindable property for the settings view
 * named in SettingsView. Getters read straight from the data model. Setters pass SetDmProperty a
 * lambda that writes the model, the current value, the new value and the property name, and each
 * property carries an UndoRedo label describing the change. The model handed to the constructor
 * goes to the base class and is kept here as _data, so the view model and the base hold one and
 * the same instance.
 */
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.CreateDmDotMatrixTask
{
    [SettingsView(typeof(CreateDmDotMatrixTaskView))]
    public sealed class CreateDmDotMatrixTaskVM : AbsTaskVM
    {
        /// <summary>
        /// Set by the constructor; every accessor reads and writes it.
        /// </summary>
        private CreateDmDotMatrixTaskDM _data;

        public CreateDmDotMatrixTaskVM(CreateDmDotMatrixTaskDM dm) : base(dm)
        {
            _data = dm;
        }

        [UndoRedo("DM dot matrix coordinate system name changed")]
        public string CoordinateSystemName
        {
            get { return _data.CoordinateSystemName; }
            // The current value is read through the getter before the call, so SetDmProperty
            // receives both the old and the new value.
            set { SetDmProperty(v => _data.CoordinateSystemName = v, CoordinateSystemName, value, nameof(CoordinateSystemName)); }
        }

        [UndoRedo("DM dot matrix group name changed")]
        public string GroupName
        {
            get { return _data.GroupName; }
            set { SetDmProperty(v => _data.GroupName = v, GroupName, value, nameof(GroupName)); }
        }

        [UndoRedo("DM dot matrix QR value changed")]
        public string QRValue
        {
            get { return _data.QRValue; }
            set { SetDmProperty(v => _data.QRValue = v, QRValue, value, nameof(QRValue)); }
        }

        [UndoRedo("DM dot matrix gap size changed")]
        public string GapSize
        {
            get { return _data.GapSize; }
            set { SetDmProperty(v => _data.GapSize = v, GapSize, value, nameof(GapSize)); }
        }

        [UndoRedo("DM dot matrix start mapkeys option changed")]
        public bool StartMapkeysAfterCreation
        {
            get { return _data.StartMapkeysAfterCreation; }
            // Same pattern for a bool; the lambda writes the model only when SetDmProperty invokes
            // it, so whether an unchanged value reaches the model is decided there.
            set { SetDmProperty(v => _data.StartMapkeysAfterCreation = v, StartMapkeysAfterCreation, value, nameof(StartMapkeysAfterCreation)); }
        }

        [UndoRedo("DM dot matrix alternative geometry mapkey changed")]
        public string ConstructAlternativeGeometryMapkey
        {
            get { return _data.ConstructAlternativeGeometryMapkey; }
            set { SetDmProperty(v => _data.ConstructAlternativeGeometryMapkey = v, ConstructAlternativeGeometryMapkey, value, nameof(ConstructAlternativeGeometryMapkey)); }
        }

        [UndoRedo("DM dot matrix pattern mapkey changed")]
        public string PatternAlternativeGeometryMapkey
        {
            get { return _data.PatternAlternativeGeometryMapkey; }
            set { SetDmProperty(v => _data.PatternAlternativeGeometryMapkey = v, PatternAlternativeGeometryMapkey, value, nameof(PatternAlternativeGeometryMapkey)); }
        }

        [UndoRedo("DM dot matrix geometry mapkey changed")]
        public string ConstructGeometryMapkey
        {
            get { return _data.ConstructGeometryMapkey; }
            set { SetDmProperty(v => _data.ConstructGeometryMapkey = v, ConstructGeometryMapkey, value, nameof(ConstructGeometryMapkey)); }
        }
    }
}
