/*
 * Adds the ReportNames check box to the base report view model. The property reads the data model
 * directly and writes it through SetDmProperty with a lambda and the old and new value.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportCombinedViewsTask
{
    /// <summary>
    /// View model for <see cref="ReportCombinedViewsTaskDM"/>.
    /// </summary>
    [SettingsView(typeof(ReportCombinedViewsTaskView))]
    public sealed class ReportCombinedViewsTaskVM : AbsReportTaskVM
    {
        private readonly ReportCombinedViewsTaskDM _dataModel;

        public ReportCombinedViewsTaskVM(ReportCombinedViewsTaskDM dm) : base(dm)
        {
            _dataModel = dm;
        }

        public bool ReportNames
        {
            get => _dataModel.ReportNames;
            set => SetDmProperty(val => _dataModel.ReportNames = val, ReportNames, value);
        }
    }
}
