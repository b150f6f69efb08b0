/*
 * Returns a SqliteCommand for an integer id and an AnnotationsReportEntry.
 */
using Microsoft.Data.Sqlite;

using ReportUtil.Reports;

namespace ReportUtil.Formats;

public interface IAnnotationsReportCommands
{
    public SqliteCommand ReportAnnotationCommand(int id, AnnotationsReportEntry entry);
}
