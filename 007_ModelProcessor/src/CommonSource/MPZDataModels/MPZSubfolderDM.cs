using System;
using System.IO;
using System.Linq;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.ObservableCollectionExtensions;
using ModelProcessorControls.DataClasses;
using NLog;

namespace ModelProcessor.CommonSource.MPZDataModels;

/// <summary>
/// Folder node whose directory on disk follows the node: moving or renaming moves the directory,
/// and deleting removes it with its contents.
/// </summary>
[MPZTreeViewModel(typeof(MPZSubfolderVM))]
public sealed class MPZSubfolderDM : AbsFolderDM, IEquatable<MPZSubfolderDM>, IDeepCopyable<MPZSubfolderDM>
{
    
	public MPZSubfolderDM() : this("Untitled") {}
	
	/// <summary>
	/// Handlers are attached here, so every instance, including clones and move copies, keeps its
	/// directory in step.
	/// </summary>
	public MPZSubfolderDM(string folderName) : base(folderName)
	{
		Delete += OnDeleteMpzFolder;
		Move += OnMoveMpzFolder;
	}

	private void OnMoveMpzFolder(object? sender, NodeMoveEventArgs e)
	{
		if (e.NewRelativePath is null || e.OldRelativePath is null || e.DataManager is null)
		{
			e.Cancel = true;
			return;
		}

		// Example: "A\B\C" gives parent "A\B" and is rebuilt as "A\B\C"; a top-level "C" has
		// parent "" and stays "C".
		var oldParent = Path.GetDirectoryName(e.OldRelativePath)?.TrimEnd(Path.DirectorySeparatorChar) ?? "";
		var newParent = Path.GetDirectoryName(e.NewRelativePath)?.TrimEnd(Path.DirectorySeparatorChar) ?? "";
		var oldToplevelPath = e.DataManager.ResolveRelativePath(oldParent == "" ? Path.GetFileName(e.OldRelativePath) : Path.Join(oldParent, Path.GetFileName(e.OldRelativePath)));
		var newToplevelPath = e.DataManager.ResolveRelativePath(newParent == "" ? Path.GetFileName(e.NewRelativePath) : Path.Join(newParent, Path.GetFileName(e.NewRelativePath)));

		// An existing target cancels the move instead of merging into it.
		if (Directory.Exists(newToplevelPath))
		{
			LogManager.GetLogger("MPZFile").Error("The directory at {path} already exists!", newToplevelPath);
			e.Cancel = true;
			return;
		}
		// CreateDirectory builds every missing level of the new parent.
		if (!Directory.Exists(Path.GetDirectoryName(newToplevelPath)))
		{
			// May need to create recursively for multiple levels
			Directory.CreateDirectory(Path.GetDirectoryName(newToplevelPath)!);
		}
		// Gives Directory.Move a source to move.
		if (!Directory.Exists(oldToplevelPath))
		{
			// Ok, maintain the virtual folder and move on
			Directory.CreateDirectory(oldToplevelPath);
		}

		// Moving a folder contents can throw an exception if in the destination there is the thing you are moving
		if (!oldToplevelPath.Equals(newToplevelPath, StringComparison.OrdinalIgnoreCase))
		{
			Directory.Move(oldToplevelPath, newToplevelPath);
		}
		if (oldParent.Equals(newParent, StringComparison.OrdinalIgnoreCase))
		{
			LogManager.GetLogger("MPZFile").Info("Successfully renamed directory {oldName} to {newName}.", oldToplevelPath, newToplevelPath);
		} else {
			LogManager.GetLogger("MPZFile").Info("Successfully moved directory (recursively): {oldName} to {newName}.", oldToplevelPath, newToplevelPath);
		}
	}

	/// <summary>
	/// Resolves the node's current relative path. A missing folder is only logged, and
	/// AllowUndoRedo is left unchanged.
	/// </summary>
	private void OnDeleteMpzFolder(object? sender, NodeDeleteEventArgs e)
	{
		var dirInfo = new DirectoryInfo(e.DataManager.ResolveRelativePath(RelativePath));
		if (dirInfo is not { Exists: true })
		{
			LogManager.GetLogger("MPZFile").Debug("The folder at {path} did not exist!", dirInfo.FullName);
			return;
		}
		dirInfo.Delete(recursive: true); // ... will throw an exception when the directory does not exist!
		
		// Empty directories do not exist after moving the last file (which must exist)
		// Outer updating code assumes model data exists in a move operation
		// Prevent model data from being moved to undo/redo stack (DataOverride operation)
		e.AllowUndoRedo = false;
	}

	/// <summary>
	/// Copies this node without children, then adds each child's own move model, so the whole
	/// subtree is copied.
	/// </summary>
	public override AbsMPZNodeDM CreateMoveDataModel()
	{
		var copy = new MPZSubfolderDM();
		copy.CloneFromWithoutChildren(this);
		copy.Children.Clear();
		copy.Children.AddRange(Children.Select((c) => c.CreateMoveDataModel()));
		return copy;
	}

	public override bool CanBeDeleted => true;

	/// <summary>
	/// Subfolders read here become MPZSubfolderDM and files become MPZFileDM.
	/// </summary>
	internal override void ReadMPX(string mpzRootFolder, IDataReader<System.Xml.XmlReader> reader)
	{
		ReadMPXFolder(mpzRootFolder, reader, (name) => new MPZSubfolderDM(name), (name) => new MPZFileDM(name));
	}
	
	public bool Equals(MPZSubfolderDM? other)
    {
	    return base.Equals(other);
    }

	public override MPZSubfolderDM Clone()
	{
		var deepCopy = new MPZSubfolderDM(FileName);
		deepCopy.CloneFrom(this);
		return deepCopy;
	}
    
    public override bool Equals(object? obj)
    {
	    if (obj is null) return false;
	    if (ReferenceEquals(this, obj)) return true;
	    if (obj.GetType() != this.GetType()) return false;
 
	    return Equals((MPZSubfolderDM)obj);
    }

	public override string ToString()
	{
		return $"MPZSubfolderDM({base.ToString()})";
	}
}
