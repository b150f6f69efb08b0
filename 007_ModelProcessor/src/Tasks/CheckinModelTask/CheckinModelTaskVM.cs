/*
 * Binds the check-in path and comment of the data model. Getters read the model, and setters route
 * each write through SetDmProperty with the current value, so the model stays the single store of
 * both strings.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.CheckinModelTask
{
    [SettingsView(typeof(CheckinModelTaskView))]
    public sealed class CheckinModelTaskVM : AbsTaskVM
    {
        private CheckinModelTaskDM dm;

        public CheckinModelTaskVM(CheckinModelTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        public string CheckInPath
        {
            set => SetDmProperty(set => dm.CheckInPath = set, CheckInPath, value);
            get => dm.CheckInPath;
        }

        public string Comment
        {
            set => SetDmProperty(set => dm.Comment = set, Comment, value);
            get => dm.Comment;
        }
    }
}
