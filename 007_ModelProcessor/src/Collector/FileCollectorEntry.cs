/*
 * Immutable record describing one collected file by path, file name and modification time, each
 * required when the record is created.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ModelProcessor.Collector
{
    public record FileCollectorEntry()
    {
        /// <summary>
        /// Tells the compiler the required members are set here, so `with` copies and derived
        /// records need no extra initializers.
        /// </summary>
        [SetsRequiredMembers]
        protected FileCollectorEntry(FileCollectorEntry original)
        {
            Path = original.Path;
            Filename = original.Filename;
            ModificationDate = original.ModificationDate;
        }

        public required string Path { get; init; }

        public required string Filename { get; init; }

        public required DateTime ModificationDate { get; init; }
    }
}
