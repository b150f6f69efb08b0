using System;
using System.IO;

namespace ModelProcessor.FileManager
{
    /// <summary>
    /// File manager that copies directories with the help of <see cref="FileOperator"/>.
    /// </summary>
    internal class FileManager : IFileManager
    {
        #region Interface implementation

        public void CreateDirectory(string path) { throw new NotSupportedException(); }

        /// <summary>
        /// Delegates the whole copy to FileOperator, including its existence check and recursion.
        /// </summary>
        public void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            FileOperator.CopyDirectory(sourceDir, destinationDir, recursive);
        }

        #endregion
    }
}
