/*
 * Abstract base for folder nodes in the tree: it owns a Children list, reports having children
 * when that list is non-empty, and adopts added nodes by setting their Parent. CopyToMPXDirectory
 * walks the children recursively, copying each file node into this folder's absolute path and
 * descending into each subfolder.
 */
using CyraRel.Attributes;
using System;

namespace ModelProcessor.CommonSource.MPZDataModels;

public abstract class AbsFolderDM : AbsMPZNodeDM
{
    protected AbsFolderDM(string folderName) : base(folderName)
    {
    }

    [Obsolete("UI Designer Only")] // ReSharper disable once UnusedMember.Global
    protected AbsFolderDM() : this("untitled")
    {
    }

    internal override bool HasChildren => Children.Count > 0;

    public abstract override bool CanBeDeleted { get; }

    public void CopyToMPXDirectory()
    {
        foreach (var absMPZNodeDM in Children)
        {
            if (absMPZNodeDM is MPZFileDM mpzFileDM)
                mpzFileDM.CopyToMPXDirectory(AbsolutePath.FullName);
            else if (absMPZNodeDM is AbsFolderDM absFolderDM)
                absFolderDM.CopyToMPXDirectory();
        }
    }

    internal virtual void AddChild(AbsMPZNodeDM node)
    {
        if (node is null) throw new ArgumentNullException(nameof(node));
        // Parent is set before insertion, so a node reached through Children always points back to
        // this folder.
        node.Parent = this;
        Children.Add(node);
    }

    private bool Equals(AbsFolderDM other) => base.Equals(other);

    public override bool Equals(object? obj)
    {
        if (obj is null) return false;
        if (ReferenceEquals(this, obj)) return true;
        // An exact runtime type match is required, so two different folder subclasses never
        // compare equal.
        if (obj.GetType() != GetType()) return false;
        return Equals((AbsFolderDM) obj);
    }

    public override string ToString() => base.ToString() ?? "";
}
