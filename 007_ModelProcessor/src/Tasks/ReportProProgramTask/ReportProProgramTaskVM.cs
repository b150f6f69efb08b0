/*
 * Exposes the three pattern settings of a ReportProProgramTaskDM for binding. Each getter reads
 * the data model directly, and each setter replaces the whole RegexValue through SetDmProperty, so
 * the data model is the only store.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ReportProProgramTask
{
    /// <summary>
    /// View model for <see cref="ReportProProgramTaskDM"/>.
    /// </summary>
    [SettingsView(typeof(ReportProProgramTaskView))]
    public sealed class ReportProProgramTaskVM : AbsReportTaskVM
    {
        /// <summary>
        /// Typed copy of the reference passed to the base, used by every property below.
        /// </summary>
        private readonly ReportProProgramTaskDM _dataModel;

        public ReportProProgramTaskVM(ReportProProgramTaskDM dm) : base(dm)
        {
            _dataModel = dm;
        }

        public RegexValue MatchingLines
        {
            get => _dataModel.MatchingLines;
            set => SetDmProperty(val => _dataModel.MatchingLines = val, MatchingLines, value);
        }

        public RegexValue BlockStart
        {
            get => _dataModel.BlockStart;
            set => SetDmProperty(val => _dataModel.BlockStart = val, BlockStart, value);
        }

        public RegexValue BlockEnd
        {
            get => _dataModel.BlockEnd;
            set => SetDmProperty(val => _dataModel.BlockEnd = val, BlockEnd, value);
        }
    }
}
