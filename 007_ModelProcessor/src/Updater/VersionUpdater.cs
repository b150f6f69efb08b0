using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NLog;
using ILogger = NLog.ILogger;

namespace ModelProcessor.Updater;

	/// <summary>
	/// Detects new Application updates on the Update Server
	/// </summary>
	/// <remarks>
	/// Global:
	/// - This application updater currently only supports updates to its own installation and will not for example update external applications.
	///
	/// Errors:
	/// - All the updater errors are written to the log. This way, the user is as much as possible not disturbed with errors while he works with the app.
	/// </remarks>
	internal class VersionUpdater : IUpdater
	{
		#region Constructor(s)
		internal VersionUpdater(IUpdaterClient client, string currentVersion,
			CommonSource.VersionChannel currentChannel, string downloadDir, ILogger logger)
		{
			_client = client ?? throw new ArgumentNullException(nameof(client), "Received invalid argument.");
			if (currentVersion is null)
			{
				throw new ArgumentNullException(nameof(currentVersion), "Current version cannot be null.");
			}

			if (string.IsNullOrWhiteSpace(currentVersion))
			{
				throw new ArgumentException("Current version cannot be empty.", nameof(currentVersion));
			}

			_currentVersion = currentVersion;
			// The version must contain a dot. The text before the first dot is the major number,
			// which names the server directories and matches entry Ids. For example, "3.2.1" gives
			// "3".
			int nextDotIndex = _currentVersion.IndexOf('.');
			if (nextDotIndex == -1)
			{
				throw new InvalidOperationException("Failed to get version number.");
			}

			string majorNo = _currentVersion.Substring(0, nextDotIndex);

			List<string> dirsOnServer = new();
			// The cases fall through, so each channel also checks every more stable channel.
			// Nightly checks three directories, Beta checks two and Release checks one, all
			// prefixed with the major number.
			switch (currentChannel)
			{
				case CommonSource.VersionChannel.Nightly:
					dirsOnServer.Add(majorNo + "-" + CommonSource.VersionChannelHelper.ToChannelName(CommonSource.VersionChannel.Nightly));
					goto case CommonSource.VersionChannel.Beta;
				case CommonSource.VersionChannel.Beta:
					dirsOnServer.Add(majorNo + "-" + CommonSource.VersionChannelHelper.ToChannelName(CommonSource.VersionChannel.Beta));
					goto case CommonSource.VersionChannel.Release;
				case CommonSource.VersionChannel.Release:
					dirsOnServer.Add(majorNo + "-" + CommonSource.VersionChannelHelper.ToChannelName(CommonSource.VersionChannel.Release));
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(currentChannel), currentChannel, null);
			}

			_versionDirNamesOnServer = dirsOnServer;
			if (string.IsNullOrEmpty(downloadDir))
			{
				throw new ArgumentNullException(nameof(downloadDir));
			}

			_downloadDir = downloadDir;
			_logger = logger;
		}
		#endregion

    #region Public Properties
    /// <summary>
    /// URL of the update server
    /// </summary>
    public string Url => URL;

    /// <summary>
    /// Whether any version information was found on the update server during the last check.
    /// </summary>
    public bool IsAnyVersionAvailable { get; set; }
    #endregion

    #region Public Methods

    /// <summary>
    /// Checks the update server for a newer version and raises <see cref="UpdateIsAvailable"/> if one is found.
    /// </summary>
    /// <param name="currentVersion">Current version of the update.</param>
    public async Task AsyncUpdate(string currentVersion)
    {
      _logger.Info("Checking for updates...");
      var versions = await AsyncGetAvailableVersions().ConfigureAwait(false);
      // An empty collection means no entry was newer than the current version, or the check failed
      // and was logged.
      if (versions is { Versions.Count: <= 0 })
      {
        _logger.Info("There is no update available (no newer versions found).");
        return;
      }

      // Index 0 is the only entry, because a found update is always returned as a one-item
      // collection.
      string? tempFile = GetDownloadPath(versions.Versions[0].FileName);
      if (tempFile is null)
      {
        _logger.Warn("The update file name {0} does not resolve to a file inside the download directory.", versions.Versions[0].FileName);
        return;
      }

      const string messageSuffix = "Notifications_Update_Available";
      UpdateIsAvailable?.Invoke(this, new UpdateAvailableEventArgs(
        versions.Versions[0].FileName,
        messageSuffix,
        versions.Versions[0].DownloadUrl,
        tempFile));
      
      _logger.Info("An update is available.");
    }

    /// <summary>
    /// Occurs when update is available.
    /// </summary>
    public event EventHandler<UpdateAvailableEventArgs> UpdateIsAvailable;
    
    
    /// <summary>
    /// Checks if the JSON versions contains newer versions for each channel and returns a <see cref="VersionCollection"/> with the available versions.
    /// </summary>
    /// <returns>The collection with all matching versions.</returns>
    public async Task<VersionCollection> AsyncGetAvailableVersions()
    {
      // Reset
      IsAnyVersionAvailable = false;
      // Any exception is logged and ends the whole check with an empty collection. This includes a
      // malformed version string rejected by System.Version.
      try
      {
        // Request the JSON files async and return the success values
        var tasks = _versionDirNamesOnServer.Select(path => (_client.SendRequest(UpdateFileRequestUrl(path)), URL + path)).ToList();
        // Task.WhenAll keeps input order, so Zip pairs each response with the directory URL it was
        // requested for.
        var responses = await Task.WhenAll(tasks.Select(t => t.Item1));
        VersionCollection maybeLatestVersion = null;
        foreach ((HttpResponseMessage? result, string url) in responses.Zip(tasks.Select(t => t.Item2)))
        {
          if (result is null)
          {
            _logger.Debug("Got a null version HTTP response in updater.");
            continue;
          }
          
          if (result.IsSuccessStatusCode)
		  {
        // Read and Deserialize the content of the JSON files
        var jsonString = await result.Content.ReadAsStringAsync().ConfigureAwait(false);

        // Check if file not found
          if (jsonString.Contains("File not found."))
            {
            _logger.Debug("Update process failed while trying to read file: {jsonString} - {file}", jsonString, result.RequestMessage?.ToString() ?? "NULL");
              result.Dispose();
              continue;
            }

        var newJsonValues = JsonConvert.DeserializeObject<VersionCollection>(jsonString);
        if (newJsonValues?.Versions is not { Count: > 0 })
        {
          continue;
        }

        // This is set for any non-empty JSON, even when nothing newer is found.
        IsAnyVersionAvailable = true;
        result.Dispose();

        System.Version? newVersion = null;
        // The baseline is the best newer version found so far, or the current version. The result
        // is therefore the highest version above the current one across all checked channels.
        if (maybeLatestVersion is { } previousVersion)
        {
          newVersion = new(previousVersion.Versions[0].LatestVersion);
        }
        else
        {
          newVersion = new(_currentVersion);
        }

        string[] split = _currentVersion.Split('.', 2);
        string currentMajorNo = split[0];
        // Only the entry whose Id equals the current major number is considered, so other majors
        // are never offered.
        var maybeVersion = newJsonValues.Versions.Find(x => x.Id == currentMajorNo);
        if (maybeVersion is null)
        {
          continue;
        }

        System.Version versionOnTheServer = new(maybeVersion.LatestVersion);
        if (newVersion.CompareTo(versionOnTheServer) < 0)
        {
          // For example, directory "3-x" with file "a.zip" gives URL + "3-x/a.zip".
          maybeVersion.DownloadUrl = url + "/" + maybeVersion.FileName;
          _logger.Debug("Found a newer version on the server: {0}", maybeVersion);
          maybeLatestVersion = new()
          {
            Versions = new(capacity: 1) { maybeVersion },
          };
        }
        else
        {
          _logger.Debug("Found a version on the server that was older than the current version {1}: {0}", maybeVersion, newVersion);
        }

		  }
      else
		  {
        // It was not successful; log the error
        _logger.Debug("{0} ({1}) in {2}", (int)result.StatusCode, result.ReasonPhrase, result.ToString());
		  }
      
      }
      
      if(maybeLatestVersion is not null)
      {
        return maybeLatestVersion;
      }
    }
    catch (Exception ex)
		{
      _logger.Error(ex, "Update process failed!");
		}
		// Nothing new... Return an empty collection
    return new();
		
		string UpdateFileRequestUrl(string path) => URL + "UpdatePage.php?Path=" + path + "/update.json";
    }
    #endregion

    private string? GetDownloadPath(string fileName)
    {
      if (string.IsNullOrWhiteSpace(fileName))
      {
        return null;
      }

      // This rejects server file names that escape the download directory. With "C:\dl",
      // "..\a.exe" resolves to "C:\a.exe" and returns null. The trailing separator keeps "C:\dl2"
      // from matching. The length check rejects names that resolve to the directory itself.
      string baseDir = Path.GetFullPath(_downloadDir);
      string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
      string prefix = Path.EndsInDirectorySeparator(baseDir) ? baseDir : baseDir + Path.DirectorySeparatorChar;
      return fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && fullPath.Length > prefix.Length
        ? Path.Combine(_downloadDir, fileName)
        : null;
    }

    #region Private Const
    const string URL = @"http://mp.updates.example/MP_Updates/";
		#endregion

		#region Private Fields
		private readonly IUpdaterClient _client;
    private readonly string _currentVersion;
		private readonly IEnumerable<string> _versionDirNamesOnServer;
		private readonly string _downloadDir;
    private readonly ILogger _logger;
    #endregion
}
