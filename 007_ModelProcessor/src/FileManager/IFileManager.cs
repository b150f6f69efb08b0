/*
 * Declares two assembly-internal file-system operations: creating a directory and copying one
 * directory to another under a recursive flag.
 */
using ModelProcessor.Tasks.AddCrossSectionTask;

namespace ModelProcessor.FileManager;
internal interface IFileManager
{
    internal void CreateDirectory(string path);
    internal void CopyDirectory(string sourceDir, string destinationDir, bool recursive);
}
