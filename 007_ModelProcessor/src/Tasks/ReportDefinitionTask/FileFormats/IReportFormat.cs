/*
 * Implementers build one AbsReportFormat for a report and another for a list report.
 */
using ReportUtil.Formats;

namespace ModelProcessor.Tasks.ReportDefinitionTask.FileFormats {
  public interface IReportFormat{
    AbsReportFormat CreateReportFormat();
    AbsReportFormat CreateListReportFormat();
  }

}
