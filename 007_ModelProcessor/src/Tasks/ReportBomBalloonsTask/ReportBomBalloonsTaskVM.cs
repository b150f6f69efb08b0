using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportBomBalloonsTask
{
    /// <summary>
    /// View model for <see cref="ReportBomBalloonsTaskDM"/>; its only setting is the report name of the base.
    /// </summary>
    [SettingsView(typeof(ReportBomBalloonsTaskView))]
    public sealed class ReportBomBalloonsTaskVM : AbsReportTaskVM
    {
        public ReportBomBalloonsTaskVM(ReportBomBalloonsTaskDM dm) : base(dm)
        {
        }
    }
}
