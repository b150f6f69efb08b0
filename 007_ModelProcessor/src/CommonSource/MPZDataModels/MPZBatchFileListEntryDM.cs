using CyraRel.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.MPZDataModels;

/// <summary>
/// Models an entry in a batch .csv file.
/// </summary>
[GTXmlType("BatchFileListEntry")]
public sealed class MPZBatchFileListEntryDM : IDeepCopyable<MPZBatchFileListEntryDM>, ICloneable, IEquatable<MPZBatchFileListEntryDM>
{
    #region (C) Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MPZBatchFileListEntryDM"/> class.
    /// </summary>
    public MPZBatchFileListEntryDM() : this("")
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MPZBatchFileListEntryDM"/> class.
    /// </summary>
    /// <param name="fileName">The path associated with this entry.</param>
    public MPZBatchFileListEntryDM(string fileName)
    {
        // The empty string from the parameterless constructor is allowed. ToString shows such an
        // entry as "Current Model".
        FileName = fileName;
    }

    #endregion (C) Constructors

    #region (P) Properties

    /// <summary>
    /// Gets or sets the path associated with this entry.
    /// </summary>
    [field: GTXmlField("Path")]
    public string FileName { get; set; }

    /// <summary>
    /// Gets or sets the status of the item when the batch file list is loaded.
    /// </summary>
    [field: GTXmlField("Status")]
    public LogTree.NodeStatus Status { get; set; }

    #endregion (P) Properties

    #region (M) Methods

    #region (M) IDeepCopyable

    object ICloneable.Clone() => Clone();

    public void CloneFrom(object instance)
    {
        FileName = ((MPZBatchFileListEntryDM)instance).FileName;
        // Both fields are value copies: the string is immutable and Status is copied by value.
        Status = ((MPZBatchFileListEntryDM)instance).Status;
    }

    public MPZBatchFileListEntryDM Clone()
    {
        // FileName is set twice, once by the constructor and again by CloneFrom. This is harmless
        // and keeps CloneFrom the single copy path.
        MPZBatchFileListEntryDM clone = new(FileName);
        clone.CloneFrom(this);
        return clone;
    }

    #endregion (M) IDeepCopyable

    #region (M) IEquatable

    public bool Equals(MPZBatchFileListEntryDM? other)
    {
        if (other == null)
        {
            return false;
        }

        // A null FileName on this entry throws here. The comparison is ordinal and case-sensitive,
        // so paths that differ only in case are unequal.
        return FileName.Equals(other.FileName) &&
               Status.Equals(other.Status);
    }

    /// <summary>
    /// Gets whether this entry is equal to another.
    /// </summary>
    public override bool Equals(object? obj)
    {
        // Reference identity is checked first, then the comparison is handed to the typed Equals
        // above.
        return ReferenceEquals(this, obj) || (obj is MPZBatchFileListEntryDM model && Equals(model));
    }

    public override string ToString()
    {
        // A blank or whitespace path is displayed as "Current Model" in place of an empty string.
        string path = string.IsNullOrWhiteSpace(FileName) ? "Current Model" : FileName;

        return $"Entry [{Status}] ({path})";
    }

    #endregion (M) IEquatable

    #endregion (M) Methods
}
