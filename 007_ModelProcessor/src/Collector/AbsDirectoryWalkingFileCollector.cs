using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Collector;

/// <summary>
/// Collects the files of a directory: those with one of the extensions (Creo's version numbers
/// such as "a.prt.3" are looked through) whose name or path matches the filter, sorted and cut to
/// the index limits.
/// </summary>
public abstract class AbsDirectoryWalkingFileCollector : AbsFileCollector, IDeepCopyable<AbsDirectoryWalkingFileCollector>, IEquatable<AbsDirectoryWalkingFileCollector>
{
    public required bool Recursive { get; set; }

    public required string Directory { get; set; }

    public required BatchRuleSortBy SortBy { get; set; }

    /// <summary>
    /// The index of the first file taken from the sorted list; null starts at the first file.
    /// </summary>
    public required uint? LimitStartIndex { get; set; }

    /// <summary>
    /// The index of the last file taken from the sorted list; null ends at the last file.
    /// </summary>
    public required uint? LimitEndIndex { get; set; }

    /// <summary>
    /// Extensions without dot, matched ignoring case; an empty list takes every file.
    /// </summary>
    public required List<string> FileExtensions { get; set; }

    public required RegexValue Filter { get; set; }

    public required ExpressionScope FilterIn { get; set; }

    /// <summary>
    /// Takes only the highest version of each file, e.g. "a.prt.3" of "a.prt.1" and "a.prt.3".
    /// </summary>
    public required bool MostRecentVersionOnly { get; set; }

    /// <summary>
    /// Walks the directory; a directory that does not exist gives no files.
    /// </summary>
    public override IEnumerable<string> CollectPreview(CancellationToken? token = null)
    {
        var directory = new DirectoryInfo(Directory);
        if (string.IsNullOrWhiteSpace(Directory) || !directory.Exists)
        {
            return [];
        }

        var entries = new List<FileCollectorEntry>();
        var options = new EnumerationOptions { RecurseSubdirectories = Recursive, IgnoreInaccessible = true };
        foreach (var file in directory.EnumerateFiles("*", options))
        {
            token?.ThrowIfCancellationRequested();
            var (baseName, _) = SplitVersion(file.Name);
            var extension = Path.GetExtension(baseName).TrimStart('.');
            if (FileExtensions.Count > 0 && !FileExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
            {
                continue;
            }

            if (!Matches(Filter, FilterIn == ExpressionScope.Name ? file.Name : file.FullName))
            {
                continue;
            }

            entries.Add(new FileCollectorEntry { Path = file.FullName, Filename = file.Name, ModificationDate = file.LastWriteTime });
        }

        IEnumerable<FileCollectorEntry> result = entries;
        if (MostRecentVersionOnly)
        {
            result = result
                .GroupBy(e => Path.Combine(Path.GetDirectoryName(e.Path) ?? "", SplitVersion(e.Filename).BaseName), StringComparer.OrdinalIgnoreCase)
                .Select(g => g.MaxBy(e => SplitVersion(e.Filename).Version)!);
        }

        result = SortBy switch
        {
            BatchRuleSortBy.Name => result.OrderBy(e => e.Filename, StringComparer.OrdinalIgnoreCase),
            BatchRuleSortBy.Path => result.OrderBy(e => e.Path, StringComparer.OrdinalIgnoreCase),
            BatchRuleSortBy.Date => result.OrderBy(e => e.ModificationDate),
            _ => result,
        };

        var start = (int)(LimitStartIndex ?? 0);
        result = result.Skip(start);
        if (LimitEndIndex is { } end)
        {
            result = result.Take(Math.Max(0, (int)end - start + 1));
        }

        return result.Select(e => e.Path).ToList();
    }

    /// <summary>
    /// "a.prt.3" gives ("a.prt", 3); a name without version number gives (name, 0).
    /// </summary>
    private static (string BaseName, int Version) SplitVersion(string fileName)
    {
        var extension = Path.GetExtension(fileName).TrimStart('.');
        return int.TryParse(extension, out var version)
            ? (Path.GetFileNameWithoutExtension(fileName), version)
            : (fileName, 0);
    }

    /// <summary>
    /// An empty filter matches everything. A regular expression is searched in the text; a plain
    /// string must match the whole text, "*" standing for any characters and "?" for one. Case
    /// is ignored.
    /// </summary>
    private static bool Matches(RegexValue filter, string text)
    {
        if (filter.IsEmpty() || filter.IsMatchEverything)
        {
            return true;
        }

        var pattern = filter.IsRegex
            ? filter.Value
            : "^" + Regex.Escape(filter.Value).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
        return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase);
    }

    public abstract AbsDirectoryWalkingFileCollector Clone();

    object ICloneable.Clone() => Clone();

    public virtual void CloneFrom(object instance)
    {
        var other = (AbsDirectoryWalkingFileCollector)instance;
        Recursive = other.Recursive;
        Directory = other.Directory;
        SortBy = other.SortBy;
        LimitStartIndex = other.LimitStartIndex;
        LimitEndIndex = other.LimitEndIndex;
        FileExtensions = [..other.FileExtensions];
        Filter = other.Filter.Clone();
        FilterIn = other.FilterIn;
        MostRecentVersionOnly = other.MostRecentVersionOnly;
    }

    public bool Equals(AbsDirectoryWalkingFileCollector? other)
    {
        return other is not null &&
               Recursive == other.Recursive &&
               Directory == other.Directory &&
               SortBy == other.SortBy &&
               LimitStartIndex == other.LimitStartIndex &&
               LimitEndIndex == other.LimitEndIndex &&
               FileExtensions.SequenceEqual(other.FileExtensions) &&
               Filter.Equals(other.Filter) &&
               FilterIn == other.FilterIn &&
               MostRecentVersionOnly == other.MostRecentVersionOnly;
    }

    public override bool Equals(object? obj) => obj is AbsDirectoryWalkingFileCollector other && Equals(other);

    public override string ToString() =>
        $"{base.ToString()} in {Directory} (recursive {Recursive}) for [{string.Join(", ", FileExtensions)}] matching {Filter} in {FilterIn}, " +
        $"sorted by {SortBy} from {LimitStartIndex} to {LimitEndIndex}, most recent version only {MostRecentVersionOnly}";
}
