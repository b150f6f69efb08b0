/*
 * Binds the model-data task's SlotName and VariableName for its settings view. Each getter reads
 * the data model. Each setter hands SetDmProperty a write-back lambda, the current and new values,
 * and the property name. DataModel returns the typed reference kept from the constructor.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromModelDataTask
{
    [SettingsView(typeof(SetUserVariableFromModelDataTaskView))]
    public sealed class SetUserVariableFromModelDataTaskVM : AbsTaskVM
    {
        private SetUserVariableFromModelDataTaskDM dataModel;

        public SetUserVariableFromModelDataTaskVM(SetUserVariableFromModelDataTaskDM dm) : base(dm)
        {
            dataModel = dm;
        }

        public override SetUserVariableFromModelDataTaskDM DataModel => dataModel;

        public string SlotName
        {
            get { return dataModel.SlotName; }
            set { SetDmProperty(val => dataModel.SlotName = val, SlotName, value, nameof(SlotName)); }
        }

        public string VariableName
        {
            get { return dataModel.VariableName; }
            set { SetDmProperty(val => dataModel.VariableName = val, VariableName, value, nameof(VariableName)); }
        }
    }
}
