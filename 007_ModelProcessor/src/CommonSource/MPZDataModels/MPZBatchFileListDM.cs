/*
 * Holds a batch file list whose entries pair a file path with a status, stored on disk as a .csv
 * named after the node's FileName. WriteMPX passes the node to the writer's ExportBatchFileList.
 * ReadMPX imports a fresh model from the same kind of path and copies it into this instance
 * through CloneFrom. Clone and CloneFrom deep copy the entries. Equality compares base state plus
 * the entries in order.
 */
using CyraRel.Attributes;

using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;

using ModelProcessorControls.DataClasses;

using System.Collections.ObjectModel;

namespace ModelProcessor.CommonSource.MPZDataModels;

/// <summary>
/// Stores a .csv batch file list.
/// </summary>
[MPZTreeViewModel(typeof(MPZBatchFileListVM))]
public sealed class MPZBatchFileListDM(string nameWithoutExtension) : AbsMPZBatchItemDM(nameWithoutExtension),
                                                                      IDeepCopyable<MPZBatchFileListDM>,
                                                                      ICloneable,
                                                                      IEquatable<MPZBatchFileListDM>,
                                                                      IBatchFileListDM
{
    #region (P) Properties

    /// <summary>
    /// Gets or sets the list of files.
    /// </summary>
    public ObservableCollection<MPZBatchFileListEntryDM> Files { get; set; } = new();

    #endregion (P) Properties

    #region (C) Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MPZBatchFileListDM"/> class.
    /// </summary>
    public MPZBatchFileListDM() : this("Untitled")
    {
    }

    #endregion (C) Constructors

    #region (M) Methods

    #region (M) Overrides

    /// <summary>
    /// Batch File lists have no children.
    /// </summary>
    internal override bool HasChildren { get => false; }

    internal override void WriteMPX(string path, IDataWriter<System.Xml.XmlWriter> writer)
    {
        // The extension is added here, so a FileName of "Parts" in folder path becomes
        // path/Parts.csv; a name already ending in ".csv" would get it twice.
        string filePath = Path.Combine(path, FileName + ".csv");
        writer.ExportBatchFileList(this, filePath);
    }

    internal override void ReadMPX(string mpzRootFolder, IDataReader<System.Xml.XmlReader> reader)
    {
        string filePath = Path.Combine(mpzRootFolder, FileName + ".csv");
        MPZBatchFileListDM model = reader.ImportBatchFileList(filePath);
        // Copying into this object instead of returning the imported one keeps existing references
        // to this node valid, but Files becomes a new collection, so handlers on the old one stop
        // seeing changes.
        CloneFrom(model);
    }

    #endregion (M) Overrides

    #region (M) IDeepCopyable

    public override MPZBatchFileListDM Clone()
    {
        // The clone gets the same FileName up front, then CloneFrom fills in base state and the
        // entries.
        MPZBatchFileListDM clone = new(FileName);
        clone.CloneFrom(this);
        return clone;
    }

    public override void CloneFrom(object instance)
    {
        base.CloneFrom(instance);

        // Each entry is cloned, so later edits to one copy's entries do not affect the other, and
        // the whole collection is replaced rather than refilled.
        Files = new ObservableCollection<MPZBatchFileListEntryDM>(((MPZBatchFileListDM)instance)
                                                                 .Files.Select(entry => entry.Clone())
                                                                 .ToList());
    }

    #endregion (M) IDeepCopyable

    #region (M) Other

    public bool Equals(MPZBatchFileListDM? other)
    {
        if (other == null)
        {
            return false;
        }
        else if (ReferenceEquals(this, other))
        {
            return true;
        }

        // SequenceEqual compares entries pairwise with their Equals, so the same files in another
        // order, or with a different Status, make the lists unequal.
        bool baseEq = base.Equals(other) &&
                      Files.SequenceEqual(other.Files);

        return baseEq;
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || (obj is MPZBatchFileListDM model && Equals(model));
    }

    public override string ToString()
    {
        return base.ToString() + " - File List: [" + string.Join(",", Files) + "]";
    }

    #endregion (M) Other

    #endregion (M) Methods
}
