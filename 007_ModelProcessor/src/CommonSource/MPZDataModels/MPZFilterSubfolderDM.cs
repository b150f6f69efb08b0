/*
 * The folder node that holds filter definitions in the project tree; its top level is named
 * "filters". Reading builds child folders and filter nodes from the disk contents. Saving clears
 * that root directory before the base folder writes its children.
 */
using System;
using System.Xml;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessorControls.DataClasses;
using NLog;

// ReSharper disable VirtualMemberCallInConstructor

namespace ModelProcessor.CommonSource.MPZDataModels;

[MPZTreeViewModel(typeof(MPZFilterSubfolderVM))]
public sealed class MPZFilterSubfolderDM : AbsFolderDM, IEquatable<MPZFilterSubfolderDM>, IDeepCopyable<MPZFilterSubfolderDM> {
    public const string ROOT_NAME = "filters";

    public MPZFilterSubfolderDM(string folderName) : base(folderName) { }

    public MPZFilterSubfolderDM() : this("Untitled") { }

    public override MPZFilterSubfolderDM Clone() {
        MPZFilterSubfolderDM val = new MPZFilterSubfolderDM(FileName);
        val.CloneFrom(this);
        return val;
    }

    /// <summary>
    /// Subfolders become filter folders, and each file becomes a filter node with its ".xml"
    /// extension stripped, so "parts.xml" yields a node named "parts".
    /// </summary>
    internal override void ReadMPX(string mpzRootFolder, IDataReader<XmlReader> reader) => ReadMPXFolder(mpzRootFolder, reader, name => new MPZFilterSubfolderDM(name), name => new MPZFilterDM(AssertAndRemoveFileExtension(name, "xml")));

    internal override void WriteMPX(string path, IDataWriter<XmlWriter> writer) {
        // Cleaning runs first, before any child is written.
        CleanRootDirectoryBeforeSavingMPX(ROOT_NAME, path);
        base.WriteMPX(path, writer);
    }

    /// <summary>
    /// Only the top-level folder, matched by its exact case-sensitive name, cannot be deleted.
    /// </summary>
    public override bool CanBeDeleted => !FileName.Equals(ROOT_NAME);

    public bool Equals(MPZFilterSubfolderDM? other) => base.Equals(other);

    public override bool Equals(object? obj) {
        if (obj == null) { return false; }
        return this == obj ? true : obj.GetType() != GetType() ? false : Equals((MPZFilterSubfolderDM)obj);
    }

    public override string ToString() => $"FilterFolderDM({base.ToString()})";
}
