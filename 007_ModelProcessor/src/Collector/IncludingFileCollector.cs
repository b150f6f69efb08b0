/*
 * Collects file paths by passing through everything already in the incoming chain and then adding
 * the files found by this collector's own directory walk, so it extends a chain rather than
 * narrowing it.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZDataModels;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Collector;

public sealed class IncludingFileCollector : AbsDirectoryWalkingFileCollector, IDeepCopyable<IncludingFileCollector>, IEquatable<IncludingFileCollector>
{
    /// <summary>
    /// Enumeration is lazy, so nothing is walked until the result is read. A null chain counts as
    /// empty, and the chain's items always come before the collected ones.
    /// </summary>
    public override IEnumerable<string> Collect(IEnumerable<string> chain, CancellationToken? token = null)
    {
        foreach (var item in chain ?? [])
        {
            yield return item;
        }

        foreach (var item in CollectPreview(token))
        {
            yield return item;
        }
    }

    public override IncludingFileCollector Clone()
    {
        // The copy starts from neutral settings, and CloneFrom(this) then applies this instance's
        // state to it.
        IncludingFileCollector clone =new()
        {
            Recursive = false,
            Directory = "",
            SortBy = BatchRuleSortBy.None,
            LimitStartIndex = null,
            LimitEndIndex = null,
            FileExtensions = [],
            Filter = new RegexValue(),
            FilterIn = ExpressionScope.Path,
            MostRecentVersionOnly = false
        };

        clone.CloneFrom(this);

        return clone;
    }

    IncludingFileCollector IDeepCopyable<IncludingFileCollector>.Clone() => Clone();

    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is IncludingFileCollector other && Equals(other);

    /// <summary>
    /// The class has no fields of its own, so equality comes down to the base class comparison
    /// against another collector of this sealed type.
    /// </summary>
    public bool Equals(IncludingFileCollector? other) => other is not null && base.Equals(other);

    public override string ToString() => $"Including {base.ToString()}";
}
