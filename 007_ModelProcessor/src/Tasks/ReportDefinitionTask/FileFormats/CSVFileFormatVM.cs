/*
 * Wraps a CSV file format data model as a view model and turns its settings into report-writer
 * format objects. The constructor stores the data model. The two boolean properties read from it
 * and pass writes through SetDmProperty. Both factory methods build a new CSV or CSVList format
 * and fill it from the same settings, so one model gives matching table and list output.
 */
using System;
using System.Text;
using ModelProcessor.CommonSource.AbsFileFormats;

namespace ModelProcessor.Tasks.ReportDefinitionTask.FileFormats
{
    /// <summary>
    /// CSV fájl definíciója
    /// </summary>
    public sealed class CSVFileFormatVM : AbsCSVFileFormatVM, IReportFormat
    {
        private readonly CSVFileFormatDM _dataModel;

        public CSVFileFormatVM(CSVFileFormatDM dataModel) : base(dataModel)
        {
            _dataModel = dataModel ?? throw new ArgumentNullException(nameof(dataModel));
        }

        public override CSVFileFormatDM DataModel => _dataModel;

        /// <summary>
        /// Copies the view model's settings into the given format. Any enum value outside the
        /// listed cases throws ArgumentOutOfRangeException, so a new LineBreak, CharSet or
        /// SeparatorChar member must be mapped here.
        /// </summary>
        private void FillCsvReportFormat(ReportUtil.Formats.AbsCSVReportFormat format)
        {
            // Windows line endings are a carriage return plus a line feed; Linux line endings are
            // a bare line feed.
            format.LineBreak = LineBreak switch
            {
                LineBreak.Windows => "\r\n",
                LineBreak.Linux => "\n",
                _ => throw new ArgumentOutOfRangeException()
            };

            format.FileEncoding = CharSet switch
            {
                CharSet.UTF8 => Encoding.UTF8,
                CharSet.Iso88591 => Encoding.GetEncoding("ISO-8859-1"),
                _ => throw new ArgumentOutOfRangeException()
            };

            format.Separator = SeparatorChar switch
            {
                SeparatorChar.Comma => ",",
                SeparatorChar.Semicolon => ";",
                _ => throw new ArgumentOutOfRangeException()
            };

            format.SeparateModelsByEmptyLine = SeparateModelsByEmptyLine;
            format.ReplaceDecimalDotByComma = ReplaceDecimalDotByComma;
        }

        /// <summary>
        /// Each call returns a new instance, so changing one result does not affect other reports.
        /// </summary>
        public ReportUtil.Formats.AbsReportFormat CreateReportFormat()
        {
            var format = new ReportUtil.Formats.CSV();
            FillCsvReportFormat(format);
            return format;
        }

        /// <summary>
        /// Same settings as CreateReportFormat, applied to the list variant of the CSV writer.
        /// </summary>
        public ReportUtil.Formats.AbsReportFormat CreateListReportFormat()
        {
            var format = new ReportUtil.Formats.CSVList();
            FillCsvReportFormat(format);
            return format;
        }

        public bool SeparateModelsByEmptyLine
        {
            get => _dataModel.SeparateModelsByEmptyLine;
            set => this.SetDmProperty(val => _dataModel.SeparateModelsByEmptyLine = val, SeparateModelsByEmptyLine, value);
        }

        public bool ReplaceDecimalDotByComma
        {
            get => _dataModel.ReplaceDecimalDotByComma;
            set => this.SetDmProperty(val => _dataModel.ReplaceDecimalDotByComma = val, ReplaceDecimalDotByComma, value);
        }
    }
}
