/*
 * Implements IFileManager for directory creation, zipping and unzipping through
 * System.IO.Compression, and logs cleanup and extraction through NLog; CopyDirectory is not
 * supported. ZipDirectory builds the archive in a randomly named temporary file and then moves it
 * onto the target path.
 */
using System;
using System.IO;
using System.IO.Compression;
using NLog;

namespace ModelProcessor.FileManager;

public class Archivist : IFileManager
{
    private readonly ILogger _logger;

    public Archivist(ILogger logger)
    {
        _logger = logger;
    }

    public void CreateDirectory(string path)
    {
        var parentDir = Path.GetDirectoryName(path);
        // Only the last path segment is created, because the parent directory must already exist;
        // when GetDirectoryName returns null, the parent check is skipped.
        if (string.IsNullOrWhiteSpace(path))
            throw new DirectoryNotFoundException("Invalid Path (empty string)");
        if (parentDir != null && !Directory.Exists(parentDir))
            throw new DirectoryNotFoundException("Path does not exist: " + parentDir + ".");
        Directory.CreateDirectory(path);
    }

    public void ZipDirectory(string sourcePath, string zipPath, string tempPath)
    {
        //Create a random archive file name to avoid collisions if multiple Processes are running at once
        string tempArchive;
        // Draws new random names until one does not match an existing file in tempPath.
        do
        {
            tempArchive = Path.Combine(tempPath, Path.GetRandomFileName() + ".mpx");
        } while (File.Exists(tempArchive));

        try
        {
            ZipFile.CreateFromDirectory(sourcePath, tempArchive, CompressionLevel.Optimal, false);
            // The overwrite flag replaces any existing file at zipPath. After a successful move
            // the temporary file is gone, so the finally block finds nothing to delete.
            File.Move(tempArchive, zipPath, true);
        }
        finally
        {
            //Delete leftover files if operation fails or is aborted
            if (File.Exists(tempArchive))
            {
                File.Delete(tempArchive);
                _logger.Debug("Deleted leftover temporary MPX File {file}", tempArchive);
            }
        }
    }

    public void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
    {
        throw new NotSupportedException();
    }

    public void UnzipDirectory(string targetPath, string zipPath)
    {
        // The target directory must already exist; otherwise a FileNotFoundException is thrown
        // before any extraction starts.
        if (!Directory.Exists(targetPath))
            throw new FileNotFoundException("Tried to unzip project file into non-existing directory " + targetPath + "!");
        ZipFile.ExtractToDirectory(zipPath, targetPath);
        _logger.Debug("Successfully extracted project file {mpzfile} to {destination}", zipPath, targetPath);
    }
}
