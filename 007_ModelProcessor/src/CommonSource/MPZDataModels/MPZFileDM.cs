/*
 * Represents an arbitrary non-filter file inside the project folder as a leaf tree node and
 * mirrors tree edits onto the disk. Move and delete events on the node relocate or delete the real
 * file through the data manager's path resolver. The event is cancelled when the source is missing
 * or the target is already taken. A file is added through CopyToMPXDirectory, which copies or
 * moves the source into the project folder, and saving only checks that the file is still present.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessorControls.DataClasses;
using NLog;

// ReSharper disable VirtualMemberCallInConstructor

namespace ModelProcessor.CommonSource.MPZDataModels;

[MPZTreeViewModel(typeof(MPZFileVM))]
public sealed class MPZFileDM : AbsMPZNodeDM, IEquatable<MPZFileDM>, IDeepCopyable<MPZFileDM> {
    /// <summary>
    /// Keeps the constructor argument as given, which may be a full source path; the base node
    /// receives only its file-name part.
    /// </summary>
    private readonly string _fileNameWithExtension;

    [Obsolete("Deserialization Constructor")]
    public MPZFileDM() : this("Untitled") { }

    /// <summary>
    /// Joins name and extension with a dot, so ("logo", "png") becomes "logo.png".
    /// </summary>
    internal MPZFileDM(string fileNameWithoutExtension, string extensionWithoutDot) : this(fileNameWithoutExtension + "." + extensionWithoutDot) { }

    public string Description { get; set; } = "";

    public MPZFileDM(string fileNameWithExtension) : base(Path.GetFileName(fileNameWithExtension)) {
        // The handlers are attached in the constructor, so every instance reacts to tree moves and
        // deletes.
        Delete += OnDeleteMpzFile;
        Move += OnMoveMpzFile;
        _fileNameWithExtension = fileNameWithExtension;
    }

    private void OnMoveMpzFile(object? sender, NodeMoveEventArgs? e) {
        // All three values are required; if any one is missing, the move is cancelled.
        if (e is { NewRelativePath: not null, OldRelativePath: not null, DataManager: not null }) {
            IPathManager pathMgr = e.DataManager;
            string oldDir = Path.GetDirectoryName(e.OldRelativePath) ?? "";
            string newDir = Path.GetDirectoryName(e.NewRelativePath) ?? "";
            // A path with no directory part resolves from the bare file name; "icons/a.png"
            // instead resolves from "icons" joined with "a.png".
            string oldPath = pathMgr.ResolveRelativePath(oldDir == "" ? Path.GetFileName(e.OldRelativePath) : Path.Join(oldDir, Path.GetFileName(e.OldRelativePath)));
            string newPath = pathMgr.ResolveRelativePath(newDir == "" ? Path.GetFileName(e.NewRelativePath) : Path.Join(newDir, Path.GetFileName(e.NewRelativePath)));
            if (!File.Exists(oldPath)) {
                LogManager.GetLogger("MPZFile").Error("The file at {path} did not exist!", oldPath);
                e.Cancel = true;
                return;
            }
            // Refuses to overwrite an existing file and cancels the move.
            if (File.Exists(newPath)) {
                LogManager.GetLogger("MPZFile").Warn("The file at {path} already exists!", newPath);
                e.Cancel = true;
                return;
            }
            string? newDirPath = Path.GetDirectoryName(newPath);
            Debug.Assert(newDirPath != null);
            // Creates the target directory when the move goes into a folder that does not exist on
            // disk yet.
            if (!Directory.Exists(newDirPath!)) {
                Directory.CreateDirectory(newDirPath!);
            }
            File.Move(oldPath, newPath);
            // If the directory is unchanged (compared case-insensitively), only the name changed,
            // and the operation is logged as a rename.
            if (oldDir.Equals(newDir, StringComparison.OrdinalIgnoreCase)) {
                LogManager.GetLogger("MPZFile").Info("Successfully renamed file {oldName} to {newName}.", oldPath, newPath);
            } else {
                LogManager.GetLogger("MPZFile").Info("Successfully moved file {oldName} to {newName}.", oldPath, newPath);
            }
        } else {
            e!.Cancel = true;
        }
    }

    /// <summary>
    /// Deletes the file resolved from the node's relative path; if the file is missing, the
    /// deletion is logged and cancelled.
    /// </summary>
    private void OnDeleteMpzFile(object? sender, NodeDeleteEventArgs e) {
        FileInfo fileInfo = new(e.DataManager.ResolveRelativePath(RelativePath));
        if (!fileInfo.Exists) {
            LogManager.GetLogger("MPZFile").Error("The file at {path} did not exist!", fileInfo.FullName);
            e.Cancel = true;
            return;
        }
        fileInfo.Delete();
        // The file is already gone from disk at this point, so the deletion is marked as not
        // undoable.
        e.AllowUndoRedo = false;
    }

    /// <summary>
    /// Set through CreateMoveDataModel; when true, CopyToMPXDirectory moves the source instead of
    /// copying it.
    /// </summary>
    public bool MoveInsteadOfCopy { private get; init; }

    /// <summary>
    /// Places the source file in newFolder under its own file name: source "C:\tmp\x\a.png" with
    /// newFolder "D:\p\icons" gives "D:\p\icons\a.png".
    /// </summary>
    public void CopyToMPXDirectory(string newFolder) {
        string newFile = Path.Combine(newFolder, Path.GetFileName(_fileNameWithExtension));
        Directory.CreateDirectory(newFolder);
        // An existing target is left untouched and nothing is copied or moved, but FileName is
        // still updated below.
        if (!File.Exists(newFile)) {
            if (MoveInsteadOfCopy) {
                File.Move(_fileNameWithExtension, newFile);
                DirectoryInfo? parent = Directory.GetParent(_fileNameWithExtension);
                // After a move, the source's parent folder is removed if it is now empty, e.g.
                // "C:\tmp\x" once "a.png" has left it.
                if (parent is { } folder && folder.GetFileSystemInfos().Length == 0) {
                    folder.Delete();
                }
            } else {
                File.Copy(_fileNameWithExtension, newFile);
            }
        }
        FileName = Path.GetFileName(_fileNameWithExtension);
    }

    /// <summary>
    /// The new model points at this node's absolute path and moves the file when placed, so the
    /// source is not left behind.
    /// </summary>
    public override AbsMPZNodeDM CreateMoveDataModel() => new MPZFileDM(AbsolutePath.FullName) { MoveInsteadOfCopy = true };

    internal override bool HasChildren => false;

    /// <summary>
    /// Nothing is written: the file must already sit in the save folder, and if it is absent a
    /// FileNotFoundException names the expected path.
    /// </summary>
    internal override void WriteMPX(string path, IDataWriter<XmlWriter> writer) {
        string xmlPath = Path.Combine(path, FileName);
        if (!File.Exists(xmlPath)) {
            throw new FileNotFoundException("The file " + FileName + " has been deleted from the temporary folder or its entry is invalid! Please delete the entry manually and try again.", xmlPath);
        }
    }

    internal override void ReadMPX(string mpzRootFolder, IDataReader<XmlReader> reader) {
        string resolvedFilePath = Path.Combine(mpzRootFolder, _fileNameWithExtension);
    }

    private void ShallowCloneFrom(MPZFileDM instance) {
        base.CloneFrom(instance);
    }

    internal override bool IsLeaf => true;

    /// <summary>
    /// Only the base state is copied; the stored source path and MoveInsteadOfCopy stay as the
    /// constructor set them.
    /// </summary>
    public override void CloneFrom(object instance) => ShallowCloneFrom((MPZFileDM)instance);

    public override MPZFileDM Clone() {
        MPZFileDM res = new(FileName);
        res.CloneFrom(this);
        return res;
    }

    internal override bool IsSubFolder => false;

    public bool Equals(MPZFileDM? other) {
        if (other == null) { return false; }
        // Identical references are equal; otherwise the base node decides, so the stored source
        // path plays no part.
        return this == other ? true : base.Equals(other);
    }

    public override bool Equals(object? obj) {
        if (obj == null) { return false; }
        // Rejects objects of another runtime type before the typed comparison.
        return this == obj ? true : obj.GetType() != GetType() ? false : Equals((MPZFileDM)obj);
    }

    public override string ToString() => base.ToString() + " - Arbitrary File";

    public override bool CanBeDeleted => true;
}
