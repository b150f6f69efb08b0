using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Settings;

namespace ModelProcessor.CommonSource.Data;

/// <summary>
/// A set of functions that are supposed to be used for connecting the data manager
/// to the GUI.
/// </summary>
public interface IDataManagerConnection
{
    #region Resolving custom path placeholders


    
    /// <summary>
    /// Resolves relative paths that might include the {SCRIPTDIR} placeholder.
    /// </summary>
    /// <param name="relativePath">The relative path which might include {SCRIPTDIR}.</param>
    /// <returns>An absolute path pointing to where scripts are stored.</returns>
    string ResolveRelativePath(string relativePath);

    #endregion
        

    #region Files: mpx, mps, mpt

    /// <summary>
    /// Creates a new mpx document in the DataManager.
    /// </summary>
    void CreateNew();

    /// <summary>
    /// Saves an MPX task list to the file specified in the parameter.
    /// </summary>
    /// <param name="file">The file to save to, or null if the user should be prompted for a location.</param>
    /// <param name="isAppClosing">Set to true if the application is going to close and should not override the
    /// regular settings.
    /// </param>
    void Save(string? file = null, bool isAppClosing = false);

    /// <summary>
    /// Saves an MPX task list to the file specified in the parameter.
    /// </summary>
    /// <param name="file">The file to save to, or null if the user should be prompted for a location.</param>
    void SaveAs(string? file = null);

    /// <summary>
    /// Save the whole MPX-Document to disk.
    /// </summary>
    /// <param name="file">The file to save to, or null if the user should be prompted for a location.</param>
    void SaveAsCopy(string? file = null);

    /// <summary>
    /// Loads an MPX task list from the given path. If the given path is null, the user
    /// will be prompted for an input file.
    /// </summary>
    void Load(string? fileName = null);

    #endregion
        

    #region Export of model list member objects
        
    /// <summary>
    /// Exports the specified task list to the given file. If the target file is unspecified,
    /// the user is prompted for an export location. 
    /// </summary>
    /// <param name="task">The task list to export.</param>
    /// <param name="exportPath">The target file to save to, or null if the user should be prompted for a location
    /// for this export operation.</param>
    void ExportTask(MPZTaskListRootDM task, string? exportPath = null);

    /// <summary>
    /// Exports the specified filter to the given file. If the target file is unspecified,
    /// the user is prompted for an export location. 
    /// </summary>
    /// <param name="filter">The filter to export.</param>
    /// <param name="exportPath">The target file to save to, or null if the user should be prompted for a location
    /// for this export operation.</param>
    void ExportFilter(MPZFilterDM filter, string? exportPath = null);


    /// <summary>
    /// Exports an arbitrary file to the given file. If the target file is unspecified,
    /// the user is prompted for an export location.
    /// </summary>
    /// <param name="file">The file to export.</param>
    /// <param name="exportPath">The target file to save to, or null if the user should be prompted for a location
    /// for this export operation.</param>
    void ExportFile(MPZFileDM file, string? exportPath = null);

    /// <summary>
    /// Exports an arbitrary MPZ folder to the given file. If the target file is unspecified,
    /// the user is prompted for an export location.
    /// </summary>
    /// <param name="folder">The folder to export.</param>
    /// <param name="exportPath">The target file to save to, or null if the user should be prompted for a location
    /// for this export operation.</param>
    void ExportFolder(MPZSubfolderDM folder, string? exportPath = null);

    /// <summary>
    /// Exports the currently selected file list to the given file. If the target file is unspecified,
    /// the user is prompted for an export location.
    /// </summary>
    /// <param name="fileList">The file list to export.</param>
    /// <param name="exportPath">The target file to save to, or null if the user should be prompted for a location
    /// for this export operation.</param>
    void ExportBatchFileList(MPZBatchFileListDM fileList, string? exportPath = null);

    #endregion

    #region Config files

    /// <summary>
    /// Loads the user configuration from disk. If the config does not exist, a
    /// config file containing default values is exported to disk, and default values
    /// are returned (i.e. there exists no migration code for outdated configs).
    /// </summary>
    void RestoreSettingsFromDisk();

    /// <summary>
    /// Saves the user configuration to a config file on disk.
    /// </summary>
    void SaveSettingsToDisk();

    #endregion

    #region Import of model list member objects
        
    /// <summary>
    /// Imports a task list from the given file. If the task list file is unspecified,
    /// the user is prompted for an input location. 
    /// </summary>
    /// <param name="importPath">The file to import from, or null if the user should be prompted for a location
    /// for this operation.</param>
    /// <returns>The task list read from the given file.</returns>
    MPZTaskListRootDM ImportTask(string? importPath = null);

    /// <summary>
    /// Imports a filter from the given file. If the target file is unspecified,
    /// the user is prompted for an input location.
    /// </summary>
    /// <param name="importPath">The file to import from, or null if the user should be prompted for a location
    /// for this operation.</param>
    /// <returns>The filter read from the given file.</returns>
    MPZFilterDM ImportFilter(string? importPath = null);

    /// <summary>
    /// Imports an arbitrary model import file from the given file. If the target file is unspecified,
    /// the user is prompted for an input location.
    /// </summary>
    /// <param name="importPath">The file to import from, or null if the user should be prompted for a location
    /// for this operation.</param>
    /// <returns>The batch item read from the given file.</returns>
    AbsMPZBatchItemDM ImportBatchItem(string? importPath = null);

    /// <summary>
    /// Imports an arbitrary file from the given file. If the target file is unspecified,
    /// the user is prompted for an input location.
    /// </summary>
    /// <param name="importPath">The file to import from, or null if the user should be prompted for a location</param>
    /// <returns>The file read from the given file.</returns>
    MPZFileDM ImportFile(string? importPath = null);
    
    
    #endregion
}
