/*
 * Exposes the file task's Name and LoadFile to its settings view. Getters read the data model
 * directly. Setters pass a lambda that writes the data model, the current value, the new value and
 * the property name to SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromFileTask
{
    [SettingsView(typeof(SetUserVariableFromFileTaskView))]
    public sealed class SetUserVariableFromFileTaskVM : AbsTaskVM
    {
        private SetUserVariableFromFileTaskDM dataModel;

        public SetUserVariableFromFileTaskVM(SetUserVariableFromFileTaskDM dm) : base(dm)
        {
            dataModel = dm;
        }

        public override SetUserVariableFromFileTaskDM DataModel => dataModel;

        public string Name
        {
            get { return dataModel.Name; }
            set { SetDmProperty(val => dataModel.Name = val, Name, value, nameof(Name)); }
        }

        public string LoadFile
        {
            get { return dataModel.LoadFile; }
            set { SetDmProperty(val => dataModel.LoadFile = val, LoadFile, value, nameof(LoadFile)); }
        }
    }
}
