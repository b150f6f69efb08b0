/*
 * Lets the settings view edit the drawing parameter task. Each property reads from the held data
 * model, and each setter goes through SetDmProperty with a store lambda, the old value and the new
 * value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.EditDrawingParameterFromModelTask
{
    [SettingsView(typeof(EditDrawingParameterFromModelTaskView))]
    public sealed class EditDrawingParameterFromModelTaskVM : AbsTaskVM
    {
        private EditDrawingParameterFromModelTaskDM dm;

        public EditDrawingParameterFromModelTaskVM(EditDrawingParameterFromModelTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        /// <summary>
        /// The getter hands out the data model's own collection, so rows added or removed through
        /// it change dm.Names directly without passing the setter.
        /// </summary>
        public ObservableCollection<RegexValueTuple> Names
        {
            get { return dm.Names; }
            set { SetDmProperty(val => dm.Names = val, Names, value); }
        }
        public EditDrawingParameterModelSelectionMode ModelMode
        {
            get { return dm.ModelMode; }
            set { SetDmProperty(val => dm.ModelMode = val, ModelMode, value); }
        }
        public string SelectedModelParameter
        {
            get { return dm.SelectedModelParameter; }
            set { SetDmProperty(val => dm.SelectedModelParameter = val, SelectedModelParameter, value); }
        }
    }
}
