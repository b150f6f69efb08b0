/*
 * View model for the SQLite report format that exposes its data model and supplies report-writer
 * format objects.
 */
using System;
using ModelProcessor.CommonSource.AbsFileFormats;

namespace ModelProcessor.Tasks.ReportDefinitionTask.FileFormats
{
    /// <summary>
    /// SQLite fájl definíciója
    /// </summary>
    public sealed class SQLiteFileFormatVM : AbsSQLiteFileFormatVM, IReportFormat
    {
        private readonly SQLiteFileFormatDM _dataModel;

        public SQLiteFileFormatVM(SQLiteFileFormatDM dataModel) : base(dataModel)
        {
            _dataModel = dataModel ?? throw new ArgumentNullException(nameof(dataModel));
        }

        public override SQLiteFileFormatDM DataModel => _dataModel;

        /// <summary>
        /// Both factories return a new, unconfigured SQLite format, since this model has no
        /// settings to transfer; table and list reports use the same format type.
        /// </summary>
        public ReportUtil.Formats.AbsReportFormat CreateReportFormat()
        {
            return new ReportUtil.Formats.SQLite();
        }

        public ReportUtil.Formats.AbsReportFormat CreateListReportFormat()
        {
            return new ReportUtil.Formats.SQLite();
        }
    }
}
