using System;
using System.Diagnostics.CodeAnalysis;

namespace ModelProcessor.Client
{
    public record CreoRuntimeInfo
    {

        public required Settings.CreoStartMode StartMode { get; init; }
        public required string StartCommand { get; init; }
        public required string PathToCreo { get; init; }

        /// <summary>
        /// Checks only the value belonging to the chosen start mode; the other one is ignored.
        /// </summary>
        public bool Exists()
        {
            switch (this.StartMode)
            {
                case Settings.CreoStartMode.UseCreoInstallation:
                    // True if this names an existing file or directory.
                    return System.IO.Path.Exists(this.PathToCreo);
                case Settings.CreoStartMode.UseCreoStartCommand:
                    // cannot determine in advance if command is valid but let's say we pretend it works when not empty.
                    return !string.IsNullOrWhiteSpace(this.StartCommand);
                // A start mode not listed here throws rather than returning false.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

    }
}
