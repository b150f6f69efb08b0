/*
 * Binds the two switches of a VerifyFamilyTable task for VerifyFamilyTableTaskView. Each getter
 * reads the VerifyFamilyTableTaskDM, and each setter passes the old and new value to
 * SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.VerifyFamilyTableTask
{
    [SettingsView(typeof(VerifyFamilyTableTaskView))]
    public sealed class VerifyFamilyTableTaskVM : AbsTaskVM
    {
        private readonly VerifyFamilyTableTaskDM _dm;

        public VerifyFamilyTableTaskVM(VerifyFamilyTableTaskDM dm) : base(dm)
        {
            _dm = dm;
        }

        /// <summary>
        /// Overrides with the concrete type; it is the same instance that was given to the base
        /// constructor.
        /// </summary>
        public override VerifyFamilyTableTaskDM DataModel => _dm;

        public bool RegenerateTwice
        {
            get => _dm.RegenerateTwice;
            set => SetDmProperty(val => _dm.RegenerateTwice = val, RegenerateTwice, value);
        }

        public bool OnlyVerifyUnregeneratedTopLevelInstances
        {
            get => _dm.OnlyVerifyUnregeneratedTopLevelInstances;
            set => SetDmProperty(val => _dm.OnlyVerifyUnregeneratedTopLevelInstances = val, OnlyVerifyUnregeneratedTopLevelInstances, value);
        }
    }
}
