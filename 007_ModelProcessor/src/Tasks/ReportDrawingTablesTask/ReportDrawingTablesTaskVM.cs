/*
 * Exposes the Report drawing tables settings to the view: the table list and eight switches are
 * read straight from the data model and written through SetDmProperty, so the view model adds no
 * state beyond its reference to the data model.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.ReportDrawingTablesTask
{
    /// <summary>
    /// View model for ReportDrawingTablesTaskDM ("Report drawing tables" task).
    /// </summary>
    [SettingsView(typeof(ReportDrawingTablesTaskView))]
    public sealed class ReportDrawingTablesTaskVM : AbsReportTaskVM
    {
        /// <summary>
        /// Set to the same instance that is passed to the base constructor; DataModel returns it
        /// typed as ReportDrawingTablesTaskDM.
        /// </summary>
        private ReportDrawingTablesTaskDM _dataModel;

        public ReportDrawingTablesTaskVM(ReportDrawingTablesTaskDM dm) : base(dm)
        {
            _dataModel = dm;
        }

        public override ReportDrawingTablesTaskDM DataModel => _dataModel;

        /// <summary>
        /// The getter hands out the data model's own collection, so rows added or removed through
        /// it change the data model directly without passing through the setter; only replacing the
        /// whole collection goes through SetDmProperty.
        /// </summary>
        public ObservableCollection<RegexValueTriple> Tables
        {
            get { return _dataModel.Tables; }
            set { SetDmProperty(val => _dataModel.Tables = val, Tables, value); }
        }

        /// <summary>
        /// Each switch below follows one pattern: the getter reads the data model, and the setter
        /// passes SetDmProperty a lambda that writes the data model field, along with the current
        /// and new value.
        /// </summary>
        public bool ReportTableCellContents
        {
            get => _dataModel.ReportTableCellContents;
            set => SetDmProperty(val => _dataModel.ReportTableCellContents = val, ReportTableCellContents, value);
        }

        public bool ReportTablePosition
        {
            get => _dataModel.ReportTablePosition;
            set => SetDmProperty(val => _dataModel.ReportTablePosition = val, ReportTablePosition, value);
        }

        public bool ReportFirstMatchingTableOnly
        {
            get => _dataModel.ReportFirstMatchingTableOnly;
            set => SetDmProperty(val => _dataModel.ReportFirstMatchingTableOnly = val, ReportFirstMatchingTableOnly, value);
        }

        public bool ReportSheetNumber
        {
            get => _dataModel.ReportSheetNumber;
            set => SetDmProperty(val => _dataModel.ReportSheetNumber = val, ReportSheetNumber, value);
        }

        public bool ReportTablePageCount
        {
            get => _dataModel.ReportTablePageCount;
            set => SetDmProperty(val => _dataModel.ReportTablePageCount = val, ReportTablePageCount, value);
        }

        public bool ExpandParametersInTableCells
        {
            get => _dataModel.ExpandParametersInTableCells;
            set => SetDmProperty(val => _dataModel.ExpandParametersInTableCells = val, ExpandParametersInTableCells, value);
        }

        public bool ReplaceDoubleQuotesByTwoSingleQuotes
        {
            get => _dataModel.ReplaceDoubleQuotesByTwoSingleQuotes;
            set => SetDmProperty(val => _dataModel.ReplaceDoubleQuotesByTwoSingleQuotes = val, ReplaceDoubleQuotesByTwoSingleQuotes, value);
        }

        public bool RemoveAllLineBreaks
        {
            get => _dataModel.RemoveAllLineBreaks;
            set => SetDmProperty(val => _dataModel.RemoveAllLineBreaks = val, RemoveAllLineBreaks, value);
        }
    }
}
