/*
 * Reads and writes whole files as byte arrays, reporting failures as return values instead of
 * exceptions. ReadFileAsBinaryFormatBytes wraps the overridable ReadBytes and passes any error
 * back through an out message, while WriteFileInByteFormat logs the error to the console and
 * returns false.
 */
using System;
using System.IO;

namespace ModelProcessor.Client
{
    public class ClientFileManager : IClientFileManager
    {
        /// <summary>
        /// msg is set to "ok" before reading and replaced by the exception's message on failure,
        /// which also returns an empty array; an empty file also gives zero bytes, so only msg
        /// tells the two apart.
        /// </summary>
        public byte[] ReadFileAsBinaryFormatBytes(string fileName, out string msg)
        {
            try
            {
                msg = "ok";
                return ReadBytes(fileName);
            }
            catch (ObjectDisposedException ex)
            {
                msg = ex.Message;
            }
            catch (IOException ex)
            {
                msg = ex.Message;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }

            return Array.Empty<byte>();
        }

        /// <summary>
        /// Virtual, so a subclass can change where the bytes come from.
        /// </summary>
        public virtual byte[] ReadBytes(string s)
        {
            return File.ReadAllBytes(s);
        }

        // Copy entire directory
        private static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            // Get information about the source directory
            DirectoryInfo dir = new DirectoryInfo(sourceDir);

            if (!dir.Exists)
                throw new DirectoryNotFoundException("Source directory not found: " + dir.FullName);

            // Cache directories before we start copying
            DirectoryInfo[] dirs = dir.GetDirectories();

            // Subdirectories were listed before this call, so a destination created inside the
            // source is not copied into itself.
            Directory.CreateDirectory(destinationDir);

            // Get the files in the source directory and copy to the destination directory
            foreach (FileInfo file in dir.GetFiles())
            {
                string targetFilePath = Path.Combine(destinationDir, file.Name);
                // CopyTo without the overwrite flag throws IOException if the target file already
                // exists.
                file.CopyTo(targetFilePath);
            }

            // If recursive, then copy subdirectories
            if (recursive)
            {
                foreach (DirectoryInfo subDir in dirs)
                {
                    string newDestinationDir = Path.Combine(destinationDir, subDir.Name);
                    CopyDirectory(subDir.FullName, newDestinationDir, true);
                }
            }
        }

        public bool WriteFileInByteFormat(string fullFileName, byte[] bytes)
        {
            try
            {
                // Open file for writing
                using (var sourceStream = new FileStream(fullFileName, FileMode.Create, FileAccess.Write))
                {
                    // FileMode.Create truncates an existing file, so afterwards it holds only
                    // these bytes.
                    sourceStream.Write(bytes, 0, bytes.Length);
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine($"Exception caught in process: {e}");

                return false;
            }
        }
    }
}
