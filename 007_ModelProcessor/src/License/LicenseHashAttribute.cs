using System;
using System.Reflection;

namespace ModelProcessor.License
{
    /// <summary>
    /// Represents a header for the license checking run-time dlls that are present.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class LicenseHashAttribute : Attribute
    {
        private string fileName;

        public LicenseHashAttribute(string fileName, string sha256Hash)
        {
            // FileName is combined with the application base directory, and Sha256Hash must be
            // uppercase hex without separators to match what the checker produces.
            this.fileName = fileName;
            this.sha256Hash = sha256Hash;
        }

        private string sha256Hash;

        public string FileName => fileName;

        public string Sha256Hash => sha256Hash;
    }
}
