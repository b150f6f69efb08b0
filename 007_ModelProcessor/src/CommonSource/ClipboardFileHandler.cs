using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;

namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// The clipboard folder the pages copy nodes into, and checks of the file lists they paste.
    /// </summary>
    public static class ClipboardFileHandler
    {
        /// <summary>
        /// Deletes every file and subfolder of the folder; the folder itself stays.
        /// </summary>
        public static void ClearDirectory(string path)
        {
            var directory = new DirectoryInfo(path);
            foreach (var file in directory.GetFiles())
            {
                file.Delete();
            }

            foreach (var subDirectory in directory.GetDirectories())
            {
                subDirectory.Delete(true);
            }
        }

        /// <summary>
        /// True when every path is an existing file with the extension (such as ".xml"), ignoring
        /// case.
        /// </summary>
        public static bool ContainsOnlyFilesWithDesireExtension(StringCollection paths, string extension)
        {
            return paths.Cast<string?>().All(path =>
                path is not null && File.Exists(path) &&
                string.Equals(Path.GetExtension(path), extension, StringComparison.OrdinalIgnoreCase));
        }
    }
}
