/*
 * Connects the material parameter task's settings view to its data model. Each property reads
 * straight from the held EditCurrentMaterialParameterTaskDM. Each setter hands a store lambda, the
 * current value and the new value to SetDmProperty from AbsTaskVM.
 */
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.EditCurrentMaterialParameterTask
{
    [SettingsView(typeof(EditCurrentMaterialParameterTaskView))]
    public sealed class EditCurrentMaterialParameterTaskVM : AbsTaskVM
    {
        /// <summary>
        /// Typed reference to the same data model passed to the base constructor, kept so the
        /// properties reach the task-specific fields without casting.
        /// </summary>
        private EditCurrentMaterialParameterTaskDM dm;

        public EditCurrentMaterialParameterTaskVM(EditCurrentMaterialParameterTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        public ParameterType NewType
        {
            get { return dm.NewType; }
            set { SetDmProperty(val => dm.NewType = val, NewType, value); }
        }
        public CurrentMaterialParameterSearchIn SearchIn
        {
            get { return dm.SearchIn; }
            set { SetDmProperty(val => dm.SearchIn = val, SearchIn, value); }
        }
        public RegexValue SearchBy
        {
            get { return dm.SearchBy; }
            set { SetDmProperty(val => dm.SearchBy = val, SearchBy, value); }
        }
        public string NewValue
        {
            get { return dm.NewValue; }
            set { SetDmProperty(val => dm.NewValue = val, NewValue, value); }
        }
    }
}
