/*
 * Exposes the instance level of the data model for binding. The setter passes the current value
 * and the new one to SetDmProperty, and the getter reads the model directly.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.CheckoutModelTask
{
    [SettingsView(typeof(CheckoutModelTaskView))]
    public sealed class CheckoutModelTaskVM : AbsTaskVM
    {
        private CheckoutModelTaskDM dm;

        public CheckoutModelTaskVM(CheckoutModelTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        public CheckoutModelInstanceLevel InstanceLevel
        {
            set => SetDmProperty(set => dm.InstanceLevel = set, InstanceLevel, value);
            get => dm.InstanceLevel;
        }
    }
}
