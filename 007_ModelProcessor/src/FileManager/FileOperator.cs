using System.IO;
using NLog;

namespace ModelProcessor.FileManager
{
    /// <summary>
    /// Helper class to do file operations
    /// </summary>
    internal static class FileOperator
    {
        public static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            // Get information about the source directory
            DirectoryInfo source = new DirectoryInfo(sourceDir);

            // A missing source fails before any destination folder is created.
            if (!source.Exists)
            {
                throw new DirectoryNotFoundException("Source directory not found: " + source.FullName);
            }

            // Cache directories before we start copying
            DirectoryInfo[] dirs = source.GetDirectories();

            // Create the destination directory
            Directory.CreateDirectory(destinationDir);

            // Get the files in the source directory and copy to the destination directory
            foreach (FileInfo file in source.GetFiles())
            {
                // Files keep their names under the destination folder.
                string targetFilePath = Path.Combine(destinationDir, file.Name);
                // CopyTo without overwrite throws if the target file already exists, so copying
                // into a populated folder can stop partway.
                file.CopyTo(targetFilePath);
            }

            // If recursive and copying subdirectories, recursively call this method
            if (recursive)
            {
                // Subdirectories were listed before the destination was created, so a destination
                // inside the source is not copied into itself.
                foreach (DirectoryInfo dir in dirs)
                {
                    string targetDir = Path.Combine(destinationDir, dir.Name);
                    // Deeper levels are always copied recursively once recursion is requested.
                    CopyDirectory(dir.FullName, targetDir, true);
                }
            }
        }
    }
}
