namespace ModelProcessor.CommonSource.Data;

/// <summary>
/// Provides the location of directories where MP looks for config, data and log files.
/// </summary>
public interface IPathManager
{
    /// <summary>
    /// Returns the Path to configuration directory which has determined by AppResourceManager.
    /// </summary>
    public string ConfigPath { get; }
    
    /// <summary>
    /// Returns the default Path for the Data directory which has determined by AppResourceManager.
    /// </summary>
    public string? DataPath { get; }
    
    /// <summary>
    /// Returns the default Path for the Temp directory which has determined by AppResourceManager.
    /// </summary>
    public string? TempPath { get; }
    
    /// <summary>
    /// Returns the default Path for the Cache directory which has determined by AppResourceManager.
    /// </summary>
    public string? CachePath { get; }
    
    /// <summary>
    /// Returns the Path to log directory which has determined by AppResourceManager.
    /// </summary>
    public string LogPath { get; }
    
    /// <summary>
    /// Resolves relative paths such as {SCRIPTDIR} or {DATADIR}.
    /// </summary>
    /// <param name="relativePath">The relative path to resolve.</param>
    /// <returns>The absolute path.</returns>
    public string ResolveRelativePath(string relativePath);
}
