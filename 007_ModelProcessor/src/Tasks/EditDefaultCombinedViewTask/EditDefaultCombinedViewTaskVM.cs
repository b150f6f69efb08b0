/*
 * Lets the settings view edit the default combined view task. It merges each "change this?" flag
 * and its base value into one nullable three-state property. Setters go through SetDmProperty, and
 * when that returns true they also raise a change notice for the matching three-state property, so
 * it follows edits made on either side. Writing a three-state property sets the change flag first
 * and then the value, each through these same setters.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditDefaultCombinedViewTask
{
    [SettingsView(typeof(EditDefaultCombinedViewTaskView))]
    public sealed class EditDefaultCombinedViewTaskVM : AbsEditCombinedViewTaskVM
    {
        /// <summary>
        /// Typed copy of the data model reference given to the base constructor.
        /// </summary>
        private EditDefaultCombinedViewTaskDM dm;

        public EditDefaultCombinedViewTaskVM(EditDefaultCombinedViewTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        /// <summary>
        /// Sealed override of the base combined-view property. When SetDmProperty reports a change,
        /// BindThreeStateAnnotations is raised too, because its getter reads this value.
        /// </summary>
        public override sealed bool Annotations
        {
            get { return dm.Annotations; }
            set { if (SetDmProperty(val => dm.Annotations = val, Annotations, value)) OnPropertyChanged(nameof(BindThreeStateAnnotations)); }
        }
        public override sealed bool SupplementalGeometry
        {
            get { return dm.SupplementalGeometry; }
            set
            {
                if (SetDmProperty(val => dm.SupplementalGeometry = val, SupplementalGeometry, value))
                    OnPropertyChanged(nameof(BindThreeStateSupplementalGeometry));
            }
        }
        /// <summary>
        /// Toggling this flag switches BindThreeStateAnnotations between null and Annotations, so
        /// that property is notified as well.
        /// </summary>
        public bool ChangeAnnotations
        {
            get { return dm.ChangeAnnotations; }
            set { if (SetDmProperty(val => dm.ChangeAnnotations = val, ChangeAnnotations, value)) OnPropertyChanged(nameof(BindThreeStateAnnotations)); }
        }
        public bool ChangeSupplementalGeometry
        {
            get { return dm.ChangeSupplementalGeometry; }
            set
            {
                if (SetDmProperty(val => dm.ChangeSupplementalGeometry = val, ChangeSupplementalGeometry, value))
                    OnPropertyChanged(nameof(BindThreeStateSupplementalGeometry));
            }
        }
        /// <summary>
        /// Maps two stored settings to one bool?: null means supplemental geometry is left alone,
        /// and true or false means it is changed to that value. For example,
        /// ChangeSupplementalGeometry false with SupplementalGeometry true reads as null.
        /// </summary>
        public bool? BindThreeStateSupplementalGeometry
        {
            get { return ChangeSupplementalGeometry ? SupplementalGeometry : null; }
            set
            {
                // Null clears only the change flag; SupplementalGeometry keeps its stored value in
                // the data model.
                if (value is null)
                    ChangeSupplementalGeometry = false;
                else
                {
                    // The flag is set before the value, and each setter notifies
                    // BindThreeStateSupplementalGeometry when SetDmProperty reports a change.
                    ChangeSupplementalGeometry = true;
                    SupplementalGeometry = value.Value; //"value" is of type "bool?" not "bool"//
                }
            }
        }
        /// <summary>
        /// Same mapping for annotations: ChangeAnnotations false reads as null, otherwise the
        /// Annotations value.
        /// </summary>
        public bool? BindThreeStateAnnotations
        {
            get { return ChangeAnnotations ? Annotations : null; }
            set
            {
                // Null clears only ChangeAnnotations and leaves Annotations as stored.
                if (value is null)
                    ChangeAnnotations = false;
                else
                {
                    ChangeAnnotations = true;
                    Annotations = value.Value; //"value" is of type "bool?" not "bool"//
                }
            }
        }
        /// <summary>
        /// Plain pass-through: no three-state property reads this value, so nothing extra is
        /// raised.
        /// </summary>
        public bool UnsetLayerState
        {
            get { return dm.UnsetLayerState; }
            set { SetDmProperty(val => dm.UnsetLayerState = val, UnsetLayerState, value); }
        }
    }
}
