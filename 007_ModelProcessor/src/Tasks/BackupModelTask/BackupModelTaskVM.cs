/*
 * Exposes the backup task's Path and ResetPath to the settings view, reading straight from the
 * data model and writing through SetDmProperty with a setter, the old value, the new value and the
 * property name.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.License;

namespace ModelProcessor.Tasks.BackupModelTask
{
    [SettingsView(typeof(BackupModelTaskView))]
    public sealed class BackupModelTaskVM : AbsTaskVM
    {
        /// <summary>
        /// The data model the Path and ResetPath accessors read and write; set by the constructor.
        /// </summary>
        private BackupModelTaskDM _dataModel;

        public BackupModelTaskVM(BackupModelTaskDM dm) : base(dm)
        {
            _dataModel = dm;
        }

        public string Path
        {
            get => _dataModel.Path;
            set => this.SetDmProperty(
                val => _dataModel.Path = val,
                Path,
                value, nameof(Path));
        }

        public bool ResetPath
        {
            get => _dataModel.ResetPath;
            set => this.SetDmProperty(
                val => _dataModel.ResetPath = val,
                ResetPath,
                value, nameof(ResetPath));
        }

        /// <summary>
        /// Adds this task's full ID to the counter's SaveTasks collection, so the license check
        /// counts a backup as a save task.
        /// </summary>
        public override void CountLicensedTasks(LicenseCheckCounter counter)
        {
            counter.SaveTasks.Add(GetFullTaskId());
        }
    }
}
