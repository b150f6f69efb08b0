/*
 * The folder node for icon files in the project tree; its top level is named "icons". Reading
 * turns subfolders into icon folders and files into arbitrary file nodes. Saving defers entirely
 * to the base folder logic, without the root cleaning that the filter folder performs.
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

[MPZTreeViewModel(typeof(MPZIconsSubfolderVM))]
public sealed class MPZIconsSubfolderDM : AbsFolderDM, IEquatable<MPZIconsSubfolderDM>, IDeepCopyable<MPZIconsSubfolderDM> {
    public const string ROOT_NAME = "icons";

    public MPZIconsSubfolderDM(string folderName) : base(folderName) { }

    public MPZIconsSubfolderDM() : this("Untitled") { }

    public override MPZIconsSubfolderDM Clone() {
        MPZIconsSubfolderDM val = new MPZIconsSubfolderDM(FileName);
        val.CloneFrom(this);
        return val;
    }

    /// <summary>
    /// Files keep their full names, extension included, because MPZFileDM stores names with their
    /// extensions.
    /// </summary>
    internal override void ReadMPX(string mpzRootFolder, IDataReader<XmlReader> reader) => ReadMPXFolder(mpzRootFolder, reader, name => new MPZIconsSubfolderDM(name), name => new MPZFileDM(name));

    internal override void WriteMPX(string path, IDataWriter<XmlWriter> writer) {
        base.WriteMPX(path, writer);
	}

    /// <summary>
    /// Any icons folder can be deleted except the one named exactly "icons".
    /// </summary>
    public override bool CanBeDeleted => !FileName.Equals(ROOT_NAME);

    public bool Equals(MPZIconsSubfolderDM? other) => base.Equals(other);

    public override bool Equals(object? obj) {
        if (obj == null) { return false; }
        return this == obj ? true : obj.GetType() != GetType() ? false : Equals((MPZIconsSubfolderDM)obj);
    }

    public override string ToString() => $"IconsFolderDM({base.ToString()})";
}
