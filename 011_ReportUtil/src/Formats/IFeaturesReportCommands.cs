/*
 * Each member returns a nullable SqliteCommand for an integer id and one feature value, so callers
 * must handle a null command. The feature name and both parameter entries also accept a null
 * value.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IFeaturesReportCommands
{
    SqliteCommand? ReportFeaturesItemIndexCommand(int id,int value);
    SqliteCommand? ReportFeaturesFeatureNameCommand(int id,string? value);
    SqliteCommand? ReportFeaturesFeatureIdCommand(int id,string value);
    SqliteCommand? ReportFeaturesFeatureTypeCommand(int id,string value);
    SqliteCommand? ReportFeaturesNumberOfMatchingFeaturesCommand(int id,int value);
    SqliteCommand? ReportFeaturesFeatureParameterNameCommand(int id,string? value);
    SqliteCommand? ReportFeaturesFeatureParameterValueCommand(int id,string? value);
}
