/*
 * Exposes the three Report drawing formats switches to the settings view, reading each from the
 * data model and writing through SetDmProperty, so the view model keeps no copy of the values.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportDrawingFormatsTask
{
    /// <summary>
    /// View model for ReportDrawingFormatsTaskDM ("Report Drawing Formats" task).
    /// </summary>
    [SettingsView(typeof(ReportDrawingFormatsTaskView))]
    public sealed class ReportDrawingFormatsTaskVM : AbsReportTaskVM
    {
        private ReportDrawingFormatsTaskDM _dataModel;

        public ReportDrawingFormatsTaskVM(ReportDrawingFormatsTaskDM dm) : base(dm)
        {
            _dataModel = dm;
        }

        public override ReportDrawingFormatsTaskDM DataModel => _dataModel;

        public bool ReportSheetNumber
        {
            get => _dataModel.ReportSheetNumber;
            // SetDmProperty receives a lambda that writes into the data model, together with the
            // current and the new value; the getter reads back from the data model, so the view
            // model and the data model see the same value.
            set => SetDmProperty(val => _dataModel.ReportSheetNumber = val, ReportSheetNumber, value);
        }

        public bool ReportFormat
        {
            get => _dataModel.ReportFormat;
            set => SetDmProperty(val => _dataModel.ReportFormat = val, ReportFormat, value);
        }

        public bool ReportSize
        {
            get => _dataModel.ReportSize;
            set => SetDmProperty(val => _dataModel.ReportSize = val, ReportSize, value);
        }
    }
}
