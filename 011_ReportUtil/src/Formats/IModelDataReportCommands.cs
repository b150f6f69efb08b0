/*
 * Each member returns a SqliteCommand for an integer id and one model-data value, typed per entry.
 * File version, feature count and item index are int; reported size is long; the modified flag is
 * bool; density is double; the view matrix is a nested double list; and the rest are strings.
 */
using Microsoft.Data.Sqlite;

namespace ReportUtil.Formats;

public interface IModelDataReportCommands
{
    SqliteCommand ReportModelDataModelNameCommand(int id,string value);
    SqliteCommand ReportModelDataModelNameWithoutGenericCommand(int id,string value);
    SqliteCommand ReportModelDataFileVersionCommand(int id,int value);
    SqliteCommand ReportModelDataCommonNameCommand(int id,string value);
    SqliteCommand ReportModelDataReportedFileNameCommand(int id,string value);
    SqliteCommand ReportModelDataReportedPathCommand(int id,string value);
    SqliteCommand ReportModelDataReportedSizeCommand(int id,long value);
    SqliteCommand ReportModelDataDateCommand(int id,string value);
    SqliteCommand ReportModelDataIsModifiedCommand(int id,bool value);
    SqliteCommand ReportModelDataAccuracyCommand(int id,string value);
    SqliteCommand ReportModelDataToleranceCommand(int id,string value);
    SqliteCommand ReportModelDataUnitSystemCommand(int id,string value);
    SqliteCommand ReportModelDataGenericNameCommand(int id,string value);
    SqliteCommand ReportModelDataDensityCommand(int id,double value);
    SqliteCommand ReportModelDataNumberOfFeaturesCommand(int id,int value);
    SqliteCommand ReportModelDataRegenerationStatusCommand(int id,string value);
    /// <summary>
    /// This is the only member taking a collection: a list of lists of doubles, passed through the
    /// IList interfaces rather than as arrays.
    /// </summary>
    SqliteCommand ReportModelDataCurrentViewTransformationMatrixCommand(int id,IList<IList<double>> value);
    SqliteCommand ReportModelDataItemIndexCommand(int id,int value);
    SqliteCommand ReportModelDataFirstNFeatureCommand(int id,string value);
    SqliteCommand ReportModelDataFlexibleFeatureCommand(int id,string value);
    SqliteCommand ReportModelDataCrossSectionCommand(int id,string value);
    SqliteCommand ReportModelDataPatternCommand(int id,string value);
    SqliteCommand ReportModelDataSimplifiedRepresentationCommand(int id,string value);
}
