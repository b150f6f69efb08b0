/*
 * Writes report entries into a SQLite database kept in a temporary file until SaveToFile writes it
 * to the requested path. The first append opens that database and a run id, which every entry then
 * uses as its session id. EntryFor picks the entry id that the per-kind commands write to, reusing
 * the latest entry when its constraints still hold. Parameter, dimension and material entries are
 * stored attribute by attribute, and the other entry kinds write nothing. SaveToFile ends the run
 * and releases the database, so a later append starts a new temporary one.
 */
using System;
using System.CommandLine;
using System.IO;
using ReportUtil.Formats;
using ReportUtil.Reports;

namespace ReportUtil.Formats;

public sealed class SQLite : AbsReportFormat, IDisposable
{
    /// <summary>
    /// Null until the first append or LoadFromPreviousFile, and null again after SaveToFile or
    /// Dispose.
    /// </summary>
    private SQLiteDatabase? database;
    /// <summary>
    /// Created lazily, so opening a file without appending anything adds no run.
    /// </summary>
    private int? currentRunId;
    /// <summary>
    /// Last reportedDataId returned by InsertNewEntry; EntryFor tries this entry before inserting a
    /// new one.
    /// </summary>
    private int? latestEntryId;

    public SQLite()
    {
    }

    /// <summary>
    /// The parsed command line is not used.
    /// </summary>
    public SQLite(ParseResult context)
    {
    }

    /// <summary>
    /// Creates the database in a new temporary file and the run id the first time they are needed,
    /// then returns the run id. A newly created database always gets a fresh run id.
    /// </summary>
    private int EnsureDatabase()
    {
        if (database is null)
        {
            var tempPath = Path.GetTempFileName();
            database = new SQLiteDatabase(tempPath);
            currentRunId = null; // Reset runId for new database
        }

        // Create runId lazily on first use
        if (currentRunId is null)
        {
            currentRunId = database.CreateNewRunId();
        }

        return currentRunId.Value;
    }

    /// <summary>
    /// Hides the base's static BuildCommand to expose this format as the "SQLite" subcommand.
    /// </summary>
    public new static Command BuildCommand()
    {
        return new Command("SQLite", "Generate a SQLite report");
    }

    /// <summary>
    /// When a database was open, it is disposed first and its run id dropped, so the next append
    /// creates a new run inside the loaded file.
    /// </summary>
    public override void LoadFromPreviousFile(string filename)
    {
        if (database is not null)
        {
            database.Dispose();
            currentRunId = null;
        }

        database = new SQLiteDatabase(filename);
    }

    /// <summary>
    /// Does nothing when no database was ever opened. Otherwise the run is marked ended before
    /// saving, and the database is then released, so the next append starts a new temporary
    /// database.
    /// </summary>
    public override void SaveToFile(string filename)
    {
        if (database is null)
        {
            return;
        }

        // Mark current session as complete if we have a session ID
        if (currentRunId is not null)
        {
            database.EndSession(currentRunId.Value);
        }

        database.SaveToFile(filename);
        database.Dispose();
        database = null;
    }

    /// <summary>
    /// Returns the ids under which an entry's attributes are written. The latest entry is reused
    /// only if the database finds it for the same kind, session, task and model and every
    /// constraint holds for it. Any failing constraint, or no match, inserts a new entry, which
    /// becomes the one tried next time.
    /// </summary>
    private (int reportedDataId, int entryId) EntryFor(
        ReportEntry entry,
        int sessionId,
        int taskId,
        int modelId,
        params SQLiteDatabase.UniquenessConstraint[] constraints
    )
    {
        if (database is null)
        {
            // Reached only if EntryFor runs while no database is open.
            throw new Exception("The database connection has not been established");
        }

        // Reuse the latest entry if it exists and has no conflicts with the constraints
        if (latestEntryId is not null)
        {
            var existingEntry = database.GetExistingReportEntry(
                entry.ReportKind,
                latestEntryId.Value,
                sessionId,
                taskId,
                modelId
            );

            if (existingEntry is not null)
            {
                var constraintConflict = false;
                foreach (var constraint in constraints)
                {
                    if (!database.UniquenessHolds(entry.ReportKind, constraint, "ParameterReport", existingEntry.Value.entryId))
                    {
                        constraintConflict = true;
                        break;
                    }
                }

                if (!constraintConflict)
                {
                    return existingEntry.Value; // Reuse this entry
                }
            }
        }

        var newIds = database.InsertNewEntry(entry.ReportKind, sessionId, taskId, modelId);

        if (newIds is not null)
        {
            latestEntryId = newIds.Value.reportedDataId;
            return newIds.Value;
        }

        // A null result from InsertNewEntry becomes an exception, so callers never continue
        // without an entry id.
        throw new Exception("Could not create report entry!");
    }

    protected override void AppendParameterReportEntry(ParameterReportEntry entry)
    {
        // EnsureDatabase assigns database before returning, so the null check after it only serves
        // nullable analysis.
        var sessionId = EnsureDatabase();
        if (database is null)
            return;

        // Task and model ids are stored before the entry is chosen because EntryFor matches
        // entries by them.
        var taskId = database.StoreTaskId(entry);
        var modelId = database.StoreModelId(entry);

        // The parameter title is the value checked against the reused entry in EntryFor.
        var constraint = new SQLiteDatabase.UniquenessConstraint
        {
            ColumnName = "parameter_name",
            ColumnValue = entry.ParameterTitle,
        };
        var (_, entryId) = EntryFor(entry, sessionId, taskId, modelId, constraint);

        var commands = database.ParameterCommands;

        // Each attribute that is present gets its own command keyed by entry id and parameter
        // title. Null attributes are skipped, and each command is disposed right after it runs.
        if (entry.ParameterValue is not null)
        {
            using var valueCommand = commands.ReportParameterValueCommand(entryId, entry.ParameterTitle, entry.ParameterValue);
            valueCommand.ExecuteNonQuery();
        }

        if (entry.ParameterType is not null)
        {
            using var typeCommand = commands.ReportParameterTypeCommand(entryId, entry.ParameterTitle, entry.ParameterType);
            typeCommand.ExecuteNonQuery();
        }

        if (entry.ParameterDesignated is not null)
        {
            using var designatedCommand = commands.ReportParameterDesignatedCommand(
                entryId,
                entry.ParameterTitle,
                entry.ParameterDesignated.Value
            );
            designatedCommand.ExecuteNonQuery();
        }

        if (entry.ParameterDescription is not null)
        {
            using var descriptionCommand = commands.ReportParameterDescriptionCommand(
                entryId,
                entry.ParameterTitle,
                entry.ParameterDescription
            );
            descriptionCommand.ExecuteNonQuery();
        }

        if (entry.ParameterRelated is not null)
        {
            using var driverCommand = commands.ReportParameterRelationdrivenCommand(
                entryId,
                entry.ParameterTitle,
                entry.ParameterRelated
            );
            driverCommand.ExecuteNonQuery();
        }

        if (entry.ParameterRestricted is not null)
        {
            using var restrictedCommand = commands.ReportParameterRestrictedCommand(
                entryId,
                entry.ParameterTitle,
                entry.ParameterRestricted
            );
            restrictedCommand.ExecuteNonQuery();
        }

        if (entry.ParameterUnit is not null)
        {
            using var unitCommand = commands.ReportParameterUnitCommand(entryId, entry.ParameterTitle, entry.ParameterUnit);
            unitCommand.ExecuteNonQuery();
        }
    }

    protected override void AppendDimensionsReportEntry(DimensionsReportEntry entry)
    {
        // The dimension name is both the constraint value and the key of every command below.
        // Entries without one are dropped before anything, even the database, is created.
        if (entry.DimensionName is null)
        {
            return;
        }

        var sessionId = EnsureDatabase();
        if (database is null)
            return;

        var taskId = database.StoreTaskId(entry);
        var modelId = database.StoreModelId(entry);

        var constraint = new SQLiteDatabase.UniquenessConstraint
        {
            ColumnName = "dimension_name",
            ColumnValue = entry.DimensionName,
        };
        var (_, entryId) = EntryFor(entry, sessionId, taskId, modelId, constraint);

        var commands = database.DimensionCommands;

        // As with parameters, only non-null attributes get a command; nullable value types pass
        // their .Value.
        if (entry.DimensionType is not null)
        {
            using var typeCommand = commands.ReportDimensionTypeCommand(entryId, entry.DimensionName, entry.DimensionType);
            typeCommand.ExecuteNonQuery();
        }

        if (entry.NominalValue is not null)
        {
            using var nominalCommand = commands.ReportDimensionNominalValueCommand(
                entryId,
                entry.DimensionName,
                entry.NominalValue.Value
            );
            nominalCommand.ExecuteNonQuery();
        }

        if (entry.DisplayedValue is not null)
        {
            using var displayedCommand = commands.ReportDimensionDisplayedValueCommand(
                entryId,
                entry.DimensionName,
                entry.DisplayedValue.Value
            );
            displayedCommand.ExecuteNonQuery();
        }

        if (entry.IsBasic is not null)
        {
            using var basicCommand = commands.ReportDimensionIsBasicCommand(entryId, entry.DimensionName, entry.IsBasic.Value);
            basicCommand.ExecuteNonQuery();
        }

        if (entry.IsInspection is not null)
        {
            using var inspectionCommand = commands.ReportDimensionIsInspectionCommand(
                entryId,
                entry.DimensionName,
                entry.IsInspection.Value
            );
            inspectionCommand.ExecuteNonQuery();
        }

        if (entry.Tolerance is not null)
        {
            using var toleranceCommand = commands.ReportDimensionToleranceCommand(entryId, entry.DimensionName, entry.Tolerance
            );
            toleranceCommand.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Entries of this kind write nothing in this format, and neither do the other empty handlers
    /// below.
    /// </summary>
    protected override void AppendDrawingDataReportEntry(DrawingDataReportEntry entry)
    {
    }

    protected override void AppendRelationsReportEntry(RelationsReportEntry entry)
    {
    }

    protected override void AppendUniversalReportEntry(UniversalReportEntry entry)
    {
    }

    protected override void AppendModelDataReportEntry(ModelDataReportEntry entry)
    {
    }

    protected override void AppendTestReport(ReportEntry.MockReportEntry entry)
    {
    }

    /// <summary>
    /// Creates or reuses one entry per material in AllMaterials, using that material as the
    /// constraint value, and writes the material name to it. The current material is written to
    /// each of those entries as well. When AllMaterials is null, only the task and model ids are
    /// stored.
    /// </summary>
    protected override void AppendReportMaterialsEntry(MaterialsReportEntry entry)
{
    var sessionId = EnsureDatabase();
    if (database is null)
        return;

    var taskId = database.StoreTaskId(entry);
    var modelId = database.StoreModelId(entry);

    var commands = database.MaterialCommands;

    // Insert or reuse report entry
    if (entry.AllMaterials is not null)
    {
        foreach (var mat in entry.AllMaterials)
        {
            var (_, entryId) = EntryFor(
                entry,
                sessionId,
                taskId,
                modelId,
                new SQLiteDatabase.UniquenessConstraint
                {
                    ColumnName = "material",
                    ColumnValue = mat
                }
            );

            // The current-material command runs after the name command, inside its scope, once for
            // every material.
            using (var materialNameCommand =
                   commands.ReportMaterialNameCommand(entryId, mat))
            {
                materialNameCommand.ExecuteNonQuery();

                if (entry.CurrentMaterial is not null)
                {
                    using var currentMaterialCommand =
                        commands.ReportCurrentMaterialCommand(entryId, entry.CurrentMaterial);
                    currentMaterialCommand.ExecuteNonQuery();
                }
            }
        }
    }
}


    protected override void AppendReportFeaturesEntry(FeaturesReportEntry entry)
    {
    }

    protected override void AppendReportDependenciesEntry(DependenciesReportEntry entry)
    {
    }

    protected override void AppendCombinedStatesReportEntry(CombinedStatesReportEntry entry)
    {
    }

    protected override void AppendBomBalloonsReportEntry(ReportBomBalloonsEntry entry)
    {
    }

    protected override void AppendLayersReportEntry(LayersReportEntry entry)
    {
    }

    protected override void AppendFamilyTableReportEntry(FamilyTableReportEntry entry)
    {
    }

    protected override void AppendProProgramReportEntry(ProProgramReportEntry entry)
    {
    }

    /// <summary>
    /// Can be called more than once: the null-conditional call skips a database that was already
    /// released.
    /// </summary>
    public void Dispose()
    {
        database?.Dispose();
        database = null;
        currentRunId = null;
    }

    protected override void AppendGeometryPropertiesReportEntry(GeometryPropertiesEntry entry)
    {
    }

    protected override void AppendAnnotationsReportEntry(AnnotationsReportEntry entry)
    {
    }

    protected override void AppendDrawingFormatsReportEntry(DrawingFormatsReportEntry entry)
    {
    }

    protected override void AppendDrawingTablesReportEntry(DrawingTablesReportEntry entry)
    {
    }

    protected override void AppendFeaturePositionsReportEntry(FeaturePositionsReportEntry entry)
    {
    }
}
