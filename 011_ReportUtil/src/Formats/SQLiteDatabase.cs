/*
 * Keeps report results in a SQLite file: the constructor opens the connection and runs an
 * idempotent schema script, and a commands object then builds the parameterised statements on that
 * same connection. A caller first gets a run id, task id and model id, then finds or inserts
 * report entries against them. The run is later closed with EndSession. SaveToFile releases the
 * connection and moves the file to its final path, so the instance cannot run further queries
 * afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Principal;
using Microsoft.Data.Sqlite;
using ReportUtil.Reports;

namespace ReportUtil.Formats;

public sealed class SQLiteDatabase : IDisposable
{
    const uint CURRENT_SCHEMA = 1;
    const uint CURRENT_SCHEMA_APPLICATION_ID = 889232857;

    private SqliteConnection database;
    private SQLiteModelProcessorReportCommands commands;

    /// <summary>
    /// Order matters: the connection must be open and the schema present before the commands object
    /// is built on the connection.
    /// </summary>
    public SQLiteDatabase(string filename)
    {
        database = new SqliteConnection($"Data Source={filename}");
        database.Open();
        CreateDatabaseSchema();
        commands = new SQLiteModelProcessorReportCommands(database);
    }

    private void CreateDatabaseSchema()
    {
        using var command = database.CreateCommand();
        command.CommandText = @$"
        PRAGMA foreign_keys = ON;
        PRAGMA synchronous = OFF;
        PRAGMA journal_mode = MEMORY;
        BEGIN TRANSACTION;
        -- PRAGMA schema.user_version = {CURRENT_SCHEMA};
        -- PRAGMA schema.application_id = {CURRENT_SCHEMA_APPLICATION_ID};
        CREATE TABLE IF NOT EXISTS models (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          modelname TEXT NOT NULL,
          modeltype TEXT NOT NULL,
          modelversion INT NOT NULL,
          UNIQUE (modelname, modeltype, modelversion)
        );
        CREATE TABLE IF NOT EXISTS tasks (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          task_id TEXT NOT NULL UNIQUE
        );
        CREATE TABLE IF NOT EXISTS report_runs (
          id INTEGER PRIMARY KEY,
          status VARCHAR(32) NOT NULL,
          started_at TEXT,
          completed_at TEXT,
          created_at TIMESTAMP NOT NULL DEFAULT(datetime('subsec')),
          executed_by TEXT,
          CHECK (
            status IN (
              'invalid',
              'collecting',
              'finished'
            )
          )
        );
        -- Report Data:
        {string.Join("\r\n", Enum.GetValues<ReportEntry.Kind>().Select(SQLiteModelProcessorReportCommands.ConcreteReportEntryDatabaseCreateFor))}

        -- Generic entries:
        CREATE TABLE IF NOT EXISTS reported_data (
          id INTEGER PRIMARY KEY AUTOINCREMENT,
          report_run_id INTEGER NOT NULL,
          model_id INTEGER NOT NULL,
          task_id INTEGER NOT NULL,
          report_data_type VARCHAR(32) NOT NULL,
          report_data_id INTEGER NOT NULL,
          created_at TIMESTAMP NOT NULL DEFAULT(datetime('subsec')),
        
          FOREIGN KEY (report_run_id) REFERENCES report_runs(id),
          FOREIGN KEY (model_id) REFERENCES models(id),
          FOREIGN KEY (task_id) REFERENCES tasks(id),
        
          CHECK (
            report_data_type IN (
              {string.Join(",", Enum.GetValues<ReportEntry.Kind>().Select(e => $"'{e.SqlTypeName()}'"))}
            )
          )
        );
        -- Report Entries Views:
        {string.Join("\r\n", Enum.GetValues<ReportEntry.Kind>().Select(SQLiteModelProcessorReportCommands.ConcreteReportEntriesViewFor))}
        
        -- Create Benchmark View
        DROP VIEW IF EXISTS benchmark;
        CREATE VIEW benchmark AS
          SELECT g.id AS id, strftime('%H:%M:%f', strftime('%s', g.completed_at) - strftime('%s', g.started_at), 'unixepoch') AS collect_time
          FROM report_runs g;
        COMMIT;
      ";
        // One ExecuteNonQuery call runs the whole multi-statement script.
        command.ExecuteNonQuery();
    }

    public int CreateNewRunId()
    {
        // The run is recorded with the current Windows account name; other systems give the user
        // name the runtime knows.
        using var command = commands.CreateSessionCommand(OperatingSystem.IsWindows() ? WindowsIdentity.GetCurrent().Name : Environment.UserName);
        // SQLite returns integers as long, so any other result type is treated as malformed before
        // the value is narrowed to int.
        var result = command.ExecuteScalar();
        if (result is long runId)
        {
            return (int)runId;
        }

        throw new Exception($"Got malformed Session ID: {result}");
    }

    public int StoreTaskId(ReportEntry entry)
    {
        // Because the command stores or gets the id, a repeated ActionID yields the same tasks row
        // id rather than a unique-constraint failure.
        using var command = commands.StoreOrGetTaskIdCommand(entry.ActionID);
        var result = command.ExecuteScalar();
        if (result is long id)
        {
            return (int)id;
        }

        throw new Exception($"Got malformed Task ID: {result} for task {entry.ActionID}");
    }

    public int StoreModelId(ReportEntry entry)
    {
        // Model names are formatted as "name.type.version", e.g. "Custom.air.2".
        // We need to insert them as 3 parts.

        string modelName;
        string modelType;
        int version;

        {
            // TrimEntries trims each part but keeps empty parts. "Custom.air.2" gives version 2
            // and "Custom.air.x" gives version 0. "Custom.air" gives version 1, and "a.b.c.d"
            // falls through to the third pattern with version 0. "Custom" has one part and throws.
            var split = entry.ModelFile.Split('.', StringSplitOptions.TrimEntries);
            if (split is [{ } name, { } type, { } ver])
            {
                modelName = name;
                modelType = type;
                version = int.TryParse(ver, out var v) ? v : 0;
            }
            else if (split is [{ } n, { } t])
            {
                modelName = n;
                modelType = t;
                version = 1;
            }
            else if (split is [{ } n2, { } t2, ..])
            {
                modelName = n2;
                modelType = t2;
                version = 0;
            }
            else
            {
                throw new Exception("Unsupported model name: " + entry.ModelFile);
            }
        }

        // The version goes in as text, such as "2", even though the models column is INT.
        using var command = commands.StoreOrGetModelIdCommand(modelName, modelType, $"{version}");
        var result = command.ExecuteScalar();
        if (result is long id)
        {
            return (int)id;
        }

        throw new Exception($"Got malformed Model ID: {result} for model {entry.ModelFile}");
    }

    public (int reportedDataId, int entryId)? GetExistingReportEntry(ReportEntry.Kind kind, int latestEntryId, int sessionId, int taskId, int modelId)
    {
        using var command = commands.GetGeneralReportEntryCommand(latestEntryId, sessionId, modelId, taskId, kind);
        // Null is returned when the lookup matches no row for this run, task, model and kind.
        using var reader = command.ExecuteReader(CommandBehavior.SingleRow);

        // Null means no matching row; the first two columns are read as the reported_data id and the
        // id of the concrete entry row.
        return reader.Read() ? (reader.GetInt32(0), reader.GetInt32(1)) : null;
    }

    public (int reportedDataId, int entryId)? InsertNewEntry(ReportEntry.Kind kind, int sessionId, int taskId, int modelId)
    {
        using var command = commands.InsertNewEntryCommand(kind, sessionId, modelId, taskId);
        using var reader = command.ExecuteReader(CommandBehavior.SingleRow);

        // Null is returned when the insert command yields no row.
        return reader.Read() ? (reader.GetInt32(0), reader.GetInt32(1)) : null;
    }

    public bool UniquenessHolds(ReportEntry.Kind kind, UniquenessConstraint constraint, string cacheKey, int concreteRowId)
    {
        using var command = commands.CacheConstraintCommand(kind, constraint, concreteRowId);
        // ExecuteScalar returns null only when there is no row. A row whose first column is NULL
        // yields DBNull.Value, which is not null and so counts as true.
        return command.ExecuteScalar() is not null;
    }

    public void Dispose()
    {
        database.Close();
        database.Dispose();
    }

    public void SaveToFile(string filename)
    {
        // The path is everything after the first '=' of the connection string, so "Data
        // Source=C:\r\a.db" gives "C:\r\a.db".
        var oldLocation = new FileInfo(database.ConnectionString.Substring(database.ConnectionString.IndexOf('=', StringComparison.Ordinal) + 1));
        var newLocation = new FileInfo(filename);

        database.Close();
        // Clearing the pool releases the pooled file handle, so the database file can be moved.
        SqliteConnection.ClearPool(database);
        database.Dispose();
        // The comparison ignores case, and when both paths match the file is left where it is.
        // Otherwise any existing target file is deleted first, because File.Move does not
        // overwrite.
        if (!string.Equals(oldLocation.FullName, newLocation.FullName, StringComparison.OrdinalIgnoreCase))
        {
            if (newLocation.Exists)
                newLocation.Delete();
            File.Move(oldLocation.FullName, newLocation.FullName);
        }
    }

    /// <summary>
    /// These three properties and the private field all expose the same commands object, each
    /// through its own interface.
    /// </summary>
    public IParameterReportCommands ParameterCommands => commands;

    public IMaterialReportCommands MaterialCommands => commands;

    public IDimensionReportCommands DimensionCommands => commands;

    public void EndSession(int currentRunId)
    {
        // This closes the run that CreateNewRunId opened, identified by the id it returned.
        using var command = commands.EndSessionCommand(currentRunId);
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// As a record it compares by value, so two constraints with equal column name and value are
    /// equal.
    /// </summary>
    public sealed record UniquenessConstraint
    {
        public required string ColumnName { get; init; }

        public required string ColumnValue { get; init; }
    }
}
