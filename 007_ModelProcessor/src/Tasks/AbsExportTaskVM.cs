namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the view models of the export tasks: target folder, file name, destination, profile and
/// overwrite choice of <see cref="AbsExportTaskDM"/>.
/// </summary>
public abstract class AbsExportTaskVM : AbsTaskVM
{
    private readonly AbsExportTaskDM _dm;

    protected AbsExportTaskVM(AbsExportTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    /// <summary>
    /// The export data model; derived view models cast it to their own type.
    /// </summary>
    protected AbsExportTaskDM Dm => _dm;

    public string ExportDir
    {
        get => _dm.ExportDir;
        set => SetDmProperty(val => _dm.ExportDir = val, ExportDir, value);
    }

    public string ExportFileName
    {
        get => _dm.ExportFileName;
        set => SetDmProperty(val => _dm.ExportFileName = val, ExportFileName, value);
    }

    public bool IsExportToModelDirectoryActive
    {
        get => _dm.IsExportToModelDirectoryActive;
        set => SetDmProperty(val => _dm.IsExportToModelDirectoryActive = val, IsExportToModelDirectoryActive, value);
    }

    public bool IsOverwriteActive
    {
        get => _dm.IsOverwriteActive;
        set => SetDmProperty(val => _dm.IsOverwriteActive = val, IsOverwriteActive, value);
    }

    public ReportDefinitionTask.SaveTo SaveFileTo
    {
        get => _dm.SaveFileTo;
        set => SetDmProperty(val => _dm.SaveFileTo = val, SaveFileTo, value);
    }

    public string ExportProfile
    {
        get => _dm.ExportProfile;
        set => SetDmProperty(val => _dm.ExportProfile = val, ExportProfile, value);
    }

    public ExportMode ExportProfileMode
    {
        get => _dm.ExportProfileMode;
        set => SetDmProperty(val => _dm.ExportProfileMode = val, ExportProfileMode, value);
    }
}
