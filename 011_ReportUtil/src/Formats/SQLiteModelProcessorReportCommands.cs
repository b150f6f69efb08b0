/*
 * Builds the SQLite schema text and the parameterized commands used to store report results.
 * Static methods produce per-kind CREATE TABLE and view SQL. The record's instance methods wrap
 * one SqliteConnection and return ready-to-run commands without executing them. A run starts with
 * CreateSessionCommand, whose returned id joins the model and task ids from the StoreOrGet
 * commands as input to InsertNewEntryCommand. That command inserts an empty row in the kind's own
 * table plus a linking row in reported_data. The concrete row id it returns is the key the Report*
 * update commands use to fill in columns one at a time, and EndSessionCommand closes the run.
 */
using System;
using Microsoft.Data.Sqlite;
using ReportUtil.Reports;

namespace ReportUtil.Formats
{
  /// <summary>
  /// The only state is the connection. Each method calls database.CreateCommand, so every command
  /// shares that connection and its last_insert_rowid, and executing the returned commands is left
  /// to the caller.
  /// </summary>
  public sealed record SQLiteModelProcessorReportCommands(SqliteConnection database) : IParameterReportCommands, IMaterialReportCommands, IDimensionReportCommands
  {
    /// <summary>
    /// Maps a report kind to the comma-separated column list that ConcreteReportEntriesViewFor
    /// splices after the shared columns. Each name must exist in the table
    /// ConcreteReportEntryDatabaseCreateFor makes for the same kind; for example, MaterialsReport
    /// gives "material, current_material", matching that table's two data columns. A kind value
    /// outside the listed enum members throws ArgumentOutOfRangeException.
    /// </summary>
    public static string DataColumnsFor(ReportEntry.Kind kind)
    {
      return kind switch
      {
        ReportEntry.Kind.ParameterReport => "parameter_name, parameter_value, parameter_type, parameter_description, parameter_is_designated, parameter_unit, relation_driven, restriction_type",
        ReportEntry.Kind.ModelDataReport => "todo_implement_me",
        ReportEntry.Kind.CombinedStatesReport => "todo_implement_me",
        ReportEntry.Kind.DrawingDataReport => "todo_implement_me",
        ReportEntry.Kind.RelationsReport => "todo_implement_me",
        ReportEntry.Kind.UniversalReport => "todo_implement_me",
        ReportEntry.Kind.MaterialsReport => "material, current_material",
        ReportEntry.Kind.DependenciesReport => "todo_implement_me",
        ReportEntry.Kind.FeaturesReport => "todo_implement_me",
        ReportEntry.Kind.LayersReport => "todo_implement_me",
        ReportEntry.Kind.FamilyTableReport => "todo_implement_me",
        ReportEntry.Kind.ProProgramReport => "todo_implement_me",
        ReportEntry.Kind.MockReport => "todo_implement_me",
        ReportEntry.Kind.BomBalloonReport => "todo_implement_me",
        ReportEntry.Kind.GeometryPropertiesReport => "todo_implement_me",
        ReportEntry.Kind.DimensionsReport => "dimension_name, dimension_type, dimension_nominal_value, dimension_displayed_value, dimension_is_basic, dimension_is_inspection, dimension_tolerance",
        ReportEntry.Kind.AnnotationsReport => "todo_implement_me",
        ReportEntry.Kind.DrawingFormatsReport => "todo_implement_me",
        ReportEntry.Kind.DrawingTablesReport => "todo_implement_me",
        ReportEntry.Kind.FeaturePositionsReport => "todo_implement_me",
        _ => throw new ArgumentOutOfRangeException(nameof(kind), kind, null),
      };
    }

    /// <summary>
    /// Returns a script that drops and then recreates the kind's view, so running it again picks up
    /// changes in DataColumnsFor instead of failing on an existing view.
    /// </summary>
    public static string ConcreteReportEntriesViewFor(ReportEntry.Kind kind)
    {
      // The inner query keeps only reported_data rows tagged with this kind's type name, then
      // joins each one to its concrete row through report_data_id. g.id is aliased because both
      // sides have an id column. report_run_id, model_id, task_id and created_at are left
      // unqualified, so they resolve only as long as the concrete table doesn't define columns
      // with those names too.
      return $@"
        DROP VIEW IF EXISTS {kind.SqlReportEntriesViewName()};
        CREATE VIEW {kind.SqlReportEntriesViewName()} AS
          SELECT g.id AS id, report_run_id, model_id, task_id, created_at, {DataColumnsFor(kind)}
          FROM (
            SELECT *
            FROM reported_data
            WHERE report_data_type = '{kind.SqlTypeName()}'
          ) g
          JOIN {kind.SqlTableName()} e
          ON g.report_data_id = e.id;
        ";
    }

    /// <summary>
    /// Yields a CREATE TABLE IF NOT EXISTS statement, so running it against an existing database
    /// leaves that table and its rows untouched. Editing a column list here therefore does not
    /// change a table that already exists. Every table gets an AUTOINCREMENT id, which is the value
    /// reported_data.report_data_id points to.
    /// </summary>
    public static string ConcreteReportEntryDatabaseCreateFor(ReportEntry.Kind kind)
    {
      return kind switch
      {
        ReportEntry.Kind.ParameterReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          parameter_name TEXT,
          parameter_value TEXT,
          parameter_type TEXT,
          parameter_description TEXT,
          parameter_is_designated INTEGER DEFAULT 0,
          parameter_unit TEXT,
          relation_driven TEXT,
          restriction_type TEXT
        );",
        ReportEntry.Kind.DimensionsReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          dimension_name TEXT,
          dimension_type TEXT,
          dimension_nominal_value REAL,
          dimension_displayed_value REAL,
          dimension_is_basic INTEGER DEFAULT 0,
          dimension_is_inspection INTEGER DEFAULT 0,
          dimension_tolerance TEXT
        );",
        ReportEntry.Kind.ModelDataReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.CombinedStatesReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.DrawingDataReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.RelationsReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.UniversalReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.MaterialsReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          material TEXT,
          current_material TEXT
        );",
        ReportEntry.Kind.DependenciesReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.FeaturesReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.LayersReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.FamilyTableReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.ProProgramReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.MockReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.BomBalloonReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.GeometryPropertiesReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.AnnotationsReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.DrawingFormatsReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.DrawingTablesReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        ReportEntry.Kind.FeaturePositionsReport => $@"
        CREATE TABLE IF NOT EXISTS {kind.SqlTableName()} (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          todo_implement_me INTEGER
        );",
        _ => throw new ArgumentOutOfRangeException(nameof(kind), kind, null),
      };
    }

    /// <summary>
    /// Opens a report run in the 'collecting' state. RETURNING id makes the command yield the new
    /// run id as a single-row result; that id later becomes runId for InsertNewEntryCommand and
    /// sessionId for EndSessionCommand.
    /// </summary>
    public SqliteCommand CreateSessionCommand(string username)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = @"
      INSERT INTO report_runs (status, started_at, executed_by)
      VALUES ('collecting', datetime('subsec'), $username)
      RETURNING id;
    ";
      command.Parameters.AddWithValue("$username", username);

      return command;
    }

    /// <summary>
    /// Marks the run finished and stamps completed_at. An id that matches no run updates nothing
    /// and raises no error.
    /// </summary>
    public SqliteCommand EndSessionCommand(int sessionId)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = @"
      UPDATE report_runs
      SET status = 'finished',
          completed_at = datetime('subsec')
      WHERE id = $id;
    ";

      command.Parameters.AddWithValue("$id", sessionId);

      return command;
    }

    /// <summary>
    /// Finds a reported_data row only when all five values match; any mismatch, such as the right
    /// id under another run, yields an empty result rather than an error. The kind is compared by
    /// its SqlTypeName string, which is the same value InsertNewEntryCommand stores.
    /// </summary>
    public SqliteCommand GetGeneralReportEntryCommand(
              int id,
              int reportRunId,
              int modelId,
              int taskId,
              ReportEntry.Kind reportType)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = @"
        SELECT id, report_data_id
        FROM reported_data
        WHERE id = $id AND report_run_id = $runId AND model_id = $modelId AND task_id = $taskId AND report_data_type = $reportType;
      ";
      command.Parameters.AddWithValue("$id", id);
      command.Parameters.AddWithValue("$runId", reportRunId);
      command.Parameters.AddWithValue("$modelId", modelId);
      command.Parameters.AddWithValue("$taskId", taskId);
      command.Parameters.AddWithValue("$reportType", reportType.SqlTypeName());

      return command;
    }

    /// <summary>
    /// Returns the id of the models row for this name, type and version triple, inserting the row
    /// first if it is absent, so repeated calls with the same triple return the same id.
    /// </summary>
    public SqliteCommand StoreOrGetModelIdCommand(string modelname, string modeltype, string modelversion)
    {
        SqliteCommand command = database.CreateCommand();

        // The conflict branch rewrites modelname with the value it already has. This no-op update
        // is what makes RETURNING produce the existing row's id, since DO NOTHING would return no
        // row. The ON CONFLICT target needs a unique constraint over exactly these three columns
        // in models.
        command.CommandText = @"
      INSERT INTO models (modelname, modeltype, modelversion)
        VALUES ($modelname, $modeltype, $modelversion)
        ON CONFLICT(modelname, modeltype, modelversion) DO UPDATE SET
          modelname = excluded.modelname
        RETURNING id;
      ";
        command.Parameters.AddWithValue("$modelname", modelname);
        command.Parameters.AddWithValue("$modeltype", modeltype);
        command.Parameters.AddWithValue("$modelversion", modelversion);

        return command;
    }

    /// <summary>
    /// Uses the same insert-or-fetch pattern as StoreOrGetModelIdCommand, keyed on the external
    /// task id string. The returned integer id is the taskId that InsertNewEntryCommand and
    /// GetGeneralReportEntryCommand take.
    /// </summary>
    public SqliteCommand StoreOrGetTaskIdCommand(string taskId)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = @"
      INSERT INTO tasks (task_id)
        VALUES ($taskid)
        ON CONFLICT(task_id) DO UPDATE SET
          task_id = excluded.task_id
        RETURNING id;
    ";
      command.Parameters.AddWithValue("$taskid", taskId);
      
      return command;
    }

    /// <summary>
    /// Creates one empty concrete row and its reported_data link in a single command, returning the
    /// link id and the concrete id. The concrete id is the key that every Report*Command below
    /// updates.
    /// </summary>
    public SqliteCommand InsertNewEntryCommand(ReportEntry.Kind kind, int runId, int modelId, int taskId)
    {
      SqliteCommand command = database.CreateCommand();

      // Order matters here: last_insert_rowid() reads the id of the DEFAULT VALUES insert just
      // above it. If the statements were swapped, or another insert ran on this connection between
      // them, report_data_id would point at some earlier row.
      command.CommandText = $@"
        INSERT INTO {kind.SqlTableName()}
          DEFAULT VALUES;
        INSERT INTO reported_data (report_run_id, model_id, task_id, report_data_type, report_data_id)
        VALUES ($runId, $modelId, $taskId, $reportKind, last_insert_rowid())
        RETURNING id, report_data_id;
    ";
      command.Parameters.AddWithValue("$runId", runId);
      command.Parameters.AddWithValue("$modelId", modelId);
      command.Parameters.AddWithValue("$taskId", taskId);
      command.Parameters.AddWithValue("$reportKind", kind.SqlTypeName());

      return command;
    }

    // NOTE:
    // This special safeguard/caching row exists to avoid collisions when constraint column
    // was not yet inserted but calls for inserting it arise and we don't have an overriding ON CONFLICT clause

    public SqliteCommand CacheConstraintCommand(ReportEntry.Kind kind, SQLiteDatabase.UniquenessConstraint constraint, int concreteReportId)
    {
      // Yields the id only when the concrete row already holds constraint.ColumnValue in
      // constraint.ColumnName, and no row otherwise, so an empty result tells the caller the value
      // has not been written yet. The column name becomes part of the SQL text, while the value is
      // bound as a parameter.
      SqliteCommand command = database.CreateCommand();
      command.CommandText = $@"
            SELECT id
            FROM {kind.SqlTableName()}
            WHERE id = $id AND {constraint.ColumnName} = $columnVal;
          ";
      command.Parameters.AddWithValue("$id", concreteReportId);
      command.Parameters.AddWithValue("$columnVal", constraint.ColumnValue);

      return command;
    }

    /// <summary>
    /// Sets the value of an existing parameter row and repeats its name, so whichever attribute
    /// command runs first also fills parameter_name. The six sibling commands below follow the same
    /// shape, each writing parameter_name plus one column, keyed by the concrete id from
    /// InsertNewEntryCommand.
    /// </summary>
    public SqliteCommand ReportParameterValueCommand(int paramId, string paramName, string paramValue)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.ParameterReport.SqlTableName()}
        SET parameter_name = $paramname,
            parameter_value = $paramvalue
        WHERE id = $paramid;
    ";
      command.Parameters.AddWithValue("$paramid", paramId);
      command.Parameters.AddWithValue("$paramname", paramName);
      command.Parameters.AddWithValue("$paramvalue", paramValue);

      return command;
    }

    /// <summary>
    /// Writes parameter_type; running it after ReportParameterValueCommand leaves parameter_value
    /// intact, because each command names only its own column.
    /// </summary>
    public SqliteCommand ReportParameterTypeCommand(int paramId, string paramName, string paramType)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.ParameterReport.SqlTableName()}
        SET parameter_name = $paramname,
            parameter_type = $paramtype
        WHERE id = $paramid;
    ";
      command.Parameters.AddWithValue("$paramid", paramId);
      command.Parameters.AddWithValue("$paramname", paramName);
      command.Parameters.AddWithValue("$paramtype", paramType);

      return command;
    }
    /// <summary>
    /// The flag is converted to 1 or 0 to match the INTEGER column and its default of 0.
    /// </summary>
    public SqliteCommand ReportParameterDesignatedCommand(int paramId, string paramName, bool designated)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.ParameterReport.SqlTableName()}
        SET parameter_name = $paramname,
            parameter_is_designated = $paramdesignated
        WHERE id = $paramid;
    ";
      command.Parameters.AddWithValue("$paramid", paramId);
      command.Parameters.AddWithValue("$paramname", paramName);
      command.Parameters.AddWithValue("$paramdesignated", designated ? 1 : 0);

      return command;
    }
    /// <summary>
    /// The SQL placeholder is $paramdesc, so the bound name must stay in step with the one used in
    /// the SET clause.
    /// </summary>
    public SqliteCommand ReportParameterDescriptionCommand(int paramId, string paramName, string paramDescr)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.ParameterReport.SqlTableName()}
        SET parameter_name = $paramname,
            parameter_description = $paramdesc
        WHERE id = $paramid;
    ";
      command.Parameters.AddWithValue("$paramid", paramId);
      command.Parameters.AddWithValue("$paramname", paramName);
      command.Parameters.AddWithValue("$paramdesc", paramDescr);

      return command;
    }
    /// <summary>
    /// paramRelationKind is stored as text in relation_driven rather than as a 0/1 flag.
    /// </summary>
    public SqliteCommand ReportParameterRelationdrivenCommand(int paramId, string paramName, string paramRelationKind)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.ParameterReport.SqlTableName()}
        SET parameter_name = $paramname,
            relation_driven = $paramrel
        WHERE id = $paramid;
    ";
      command.Parameters.AddWithValue("$paramid", paramId);
      command.Parameters.AddWithValue("$paramname", paramName);
      command.Parameters.AddWithValue("$paramrel", paramRelationKind);

      return command;
    }

    /// <summary>
    /// Writes restriction_type with the caller's text as given.
    /// </summary>
    public SqliteCommand ReportParameterRestrictedCommand(int paramId, string paramName, string paramRestriction)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.ParameterReport.SqlTableName()}
        SET parameter_name = $paramname,
            restriction_type = $paramrestr
        WHERE id = $paramid;
    ";
      command.Parameters.AddWithValue("$paramid", paramId);
      command.Parameters.AddWithValue("$paramname", paramName);
      command.Parameters.AddWithValue("$paramrestr", paramRestriction);

      return command;
    }
    /// <summary>
    /// Like the other parameter updates, this matches zero rows, without an error, if paramId is
    /// not the id of a ParameterReport row.
    /// </summary>
    public SqliteCommand ReportParameterUnitCommand(int paramId, string paramName, string paramUnit)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.ParameterReport.SqlTableName()}
        SET parameter_name = $paramname,
            parameter_unit = $paramunit
        WHERE id = $paramid;
    ";
      command.Parameters.AddWithValue("$paramid", paramId);
      command.Parameters.AddWithValue("$paramname", paramName);
      command.Parameters.AddWithValue("$paramunit", paramUnit);

      return command;
    }

    /// <summary>
    /// Unlike the parameter and dimension commands, the material commands carry no name column, so
    /// each one updates only its single field on the MaterialsReport row.
    /// </summary>
    public SqliteCommand ReportMaterialNameCommand(int materialId, string materialName)
    {
      SqliteCommand command = database.CreateCommand();
      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.MaterialsReport.SqlTableName()}
        SET material = $matname
        WHERE id = $matId;
    ";
      command.Parameters.AddWithValue("$matId", materialId);
      command.Parameters.AddWithValue("$matname", materialName);
      return command;
    }
    
    /// <summary>
    /// current_material is written independently of material, so the two can be reported in either
    /// order.
    /// </summary>
    public SqliteCommand ReportCurrentMaterialCommand(int materialId, string curmatName)
    {
      SqliteCommand command = database.CreateCommand();
      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.MaterialsReport.SqlTableName()}
        SET current_material = $curmat
        WHERE id = $matId;
    ";
      command.Parameters.AddWithValue("$matId", materialId);
      command.Parameters.AddWithValue("$curmat", curmatName);
      return command;
    }

    /// <summary>
    /// Dimension updates mirror the parameter ones: each rewrites dimension_name alongside one
    /// attribute, keyed by the DimensionsReport concrete id. Parameters are added in a different
    /// order than they appear in the SQL, which works because they bind by name.
    /// </summary>
    public SqliteCommand ReportDimensionTypeCommand(int dimId, string dimName, string dimType)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.DimensionsReport.SqlTableName()}
        SET dimension_name = $dimname,
            dimension_type = $dimtype
        WHERE id = $dimId;
    ";
      command.Parameters.AddWithValue("$dimname", dimName);
      command.Parameters.AddWithValue("$dimtype", dimType);
      command.Parameters.AddWithValue("$dimId", dimId);

      return command;
    }
    /// <summary>
    /// The double is bound for the REAL column dimension_nominal_value.
    /// </summary>
    public SqliteCommand ReportDimensionNominalValueCommand(int dimId, string dimName, double dimValue)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.DimensionsReport.SqlTableName()}
        SET dimension_name = $dimname,
            dimension_nominal_value = $dimvalue
        WHERE id = $dimId;
    ";
      command.Parameters.AddWithValue("$dimname", dimName);
      command.Parameters.AddWithValue("$dimvalue", dimValue);
      command.Parameters.AddWithValue("$dimId", dimId);

      return command;
    }
    /// <summary>
    /// Stores the displayed value in its own column, so it can differ from the nominal value
    /// written by ReportDimensionNominalValueCommand.
    /// </summary>
    public SqliteCommand ReportDimensionDisplayedValueCommand(int dimId, string dimName, double dimValue)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.DimensionsReport.SqlTableName()}
        SET dimension_name = $dimname,
            dimension_displayed_value = $dimvalue
        WHERE id = $dimId;
    ";
      command.Parameters.AddWithValue("$dimname", dimName);
      command.Parameters.AddWithValue("$dimvalue", dimValue);
      command.Parameters.AddWithValue("$dimId", dimId);

      return command;
    }
    /// <summary>
    /// The bool is passed to the provider as it is. The target column is INTEGER with a default of
    /// 0 for rows that have not been updated yet.
    /// </summary>
    public SqliteCommand ReportDimensionIsBasicCommand(int dimId, string dimName, bool isBasic)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.DimensionsReport.SqlTableName()}
        SET dimension_name = $dimname,
            dimension_is_basic = $dimvalue
        WHERE id = $dimId;
    ";
      command.Parameters.AddWithValue("$dimname", dimName);
      command.Parameters.AddWithValue("$dimvalue", isBasic);
      command.Parameters.AddWithValue("$dimId", dimId);

      return command;
    }
    /// <summary>
    /// Shares the $dimvalue placeholder name with the other dimension commands; each command has
    /// its own parameter collection, so the names don't clash.
    /// </summary>
    public SqliteCommand ReportDimensionIsInspectionCommand(int dimId, string dimName, bool isInspection)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.DimensionsReport.SqlTableName()}
        SET dimension_name = $dimname,
            dimension_is_inspection = $dimvalue
        WHERE id = $dimId;
    ";
      command.Parameters.AddWithValue("$dimname", dimName);
      command.Parameters.AddWithValue("$dimvalue", isInspection);
      command.Parameters.AddWithValue("$dimId", dimId);

      return command;
    }
    /// <summary>
    /// The tolerance is kept as TEXT, so any formatting of it is up to the caller.
    /// </summary>
    public SqliteCommand ReportDimensionToleranceCommand(int dimId, string dimName, string dimTol)
    {
      SqliteCommand command = database.CreateCommand();

      command.CommandText = $@"
      UPDATE {ReportEntry.Kind.DimensionsReport.SqlTableName()}
        SET dimension_name = $dimname,
            dimension_tolerance = $dimvalue
        WHERE id = $dimId;
    ";
      command.Parameters.AddWithValue("$dimname", dimName);
      command.Parameters.AddWithValue("$dimvalue", dimTol);
      command.Parameters.AddWithValue("$dimId", dimId);

      return command;
    }
  }
}
