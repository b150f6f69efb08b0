using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Xml;
using CommunityToolkit.Mvvm.Input;
using GongSolutions.Wpf.DragDrop;
using GTViewModelPalette;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of every node view model of the project and task trees: parent and children, selection,
/// expansion and renaming, and the undo entries that bubble up to the tree's owner.
/// </summary>
public abstract class TreeViewItemVM : ModelBase, IDropTarget
{
    private TreeViewItemVM? _parent;
    private bool _isSelected;
    private bool _isExpanded;
    private bool _renamingMode;
    private RelayCommand<object?>? _renameCommand;

    /// <summary>
    /// The data model this node shows.
    /// </summary>
    public abstract object DataModel { get; }

    public TreeViewItemVM? Parent
    {
        get => _parent;
        set => SetPropertyWithoutUndoEntry(ref _parent, value);
    }

    /// <summary>
    /// The child nodes; a node without children returns an empty collection.
    /// </summary>
    public virtual ObservableCollection<TreeViewItemVM> Children { get; } = [];

    public bool IsSelected
    {
        get => _isSelected;
        set => SetPropertyWithoutUndoEntry(ref _isSelected, value);
    }

    public bool IsExpanded
    {
        get => _isExpanded;
        set => SetPropertyWithoutUndoEntry(ref _isExpanded, value);
    }

    /// <summary>
    /// True while the tree shows the node's name as an editable text.
    /// </summary>
    public bool RenamingMode
    {
        get => _renamingMode;
        set => SetPropertyWithoutUndoEntry(ref _renamingMode, value);
    }

    /// <summary>
    /// Switches the node into renaming mode; the parameter is the page's data manager.
    /// </summary>
    public ICommand RenameCommand => _renameCommand ??= new RelayCommand<object?>(_ => RenamingMode = true, _ => CanBeRenamed);

    /// <summary>
    /// The name of the file or folder the node stands for; empty for a node that is no file.
    /// </summary>
    public virtual string FileName
    {
        get => (DataModel as IFileNode)?.FileName ?? "";
        set
        {
            if (DataModel is not IFileNode node || node.FileName == value)
            {
                return;
            }

            SetDmProperty(val => node.FileName = val, node.FileName, value);
            OnPropertyChanged(nameof(DisplayFileName));
        }
    }

    /// <summary>
    /// The name shown in the tree.
    /// </summary>
    public virtual string DisplayFileName
    {
        get => FileName;
        set => FileName = value;
    }

    public virtual string HelpKey => (DataModel as ITreeViewNodeDM)?.HelpKey ?? "";

    /// <summary>
    /// What the last check of the node found; null for a node that is never checked.
    /// </summary>
    public virtual ObservableCollection<AbsDiagnostics>? Diagnostics => null;

    public virtual bool CanBeDeleted => false;

    public virtual bool CanBeRenamed => DataModel is IFileNode;

    public virtual bool CanBeCopied() => false;

    public virtual bool IsMpzFolder => false;

    public virtual bool IsMpzModelLeaf => false;

    /// <summary>
    /// True for a task.
    /// </summary>
    public virtual bool IsAction => false;

    /// <summary>
    /// True for a node that holds tasks (a section of a task list or a task group).
    /// </summary>
    public virtual bool IsActionFolder => false;

    public virtual bool IsInTaskHeader => Parent?.IsInTaskHeader ?? false;

    public virtual bool IsInTaskBody => Parent?.IsInTaskBody ?? false;

    public virtual bool IsInTaskFooter => Parent?.IsInTaskFooter ?? false;

    public virtual bool IsInTaskResources => Parent?.IsInTaskResources ?? false;

    /// <summary>
    /// Puts the child under this node at the index (at the end for -1) and passes its undo
    /// entries on. Nodes whose data model keeps children link the child's data model too.
    /// </summary>
    /// <returns>Whether the child was added.</returns>
    public virtual bool AddAndLinkChild(TreeViewItemVM child, int index = -1, bool resolveName = false)
    {
        ArgumentNullException.ThrowIfNull(child);
        if (index < 0 || index > Children.Count)
        {
            index = Children.Count;
        }

        Children.Insert(index, child);
        child.Parent = this;
        if (!child.IsUndoRedoSubscribed)
        {
            child.UndoRedoEntryCreated += OnUndoRedoEntryCreated;
        }

        return true;
    }

    /// <summary>
    /// Passes a child's undo entry on to whoever listens to this node.
    /// </summary>
    protected internal virtual void OnUndoRedoEntryCreated(object? sender, UndoRedoEntryCreatedEventArgs args)
    {
        RaiseUndoRedoEntryCreated(args);
    }

    /// <summary>
    /// Writes the node to the clipboard folder at path; a node that cannot be copied writes nothing.
    /// </summary>
    public virtual void CopyToClipboard(IDataWriter<XmlWriter> writer, string path, IPathManager? manager = null,
        IDataManagerConnection? managerConnection = null)
    {
    }

    /// <summary>
    /// Folds the subtree depth first, this node before its children.
    /// </summary>
    public TAcc FoldlDfs<TAcc>(TAcc seed, Func<TAcc, TreeViewItemVM, TAcc> func)
    {
        var acc = func(seed, this);
        foreach (var child in Children)
        {
            acc = child.FoldlDfs(acc, func);
        }

        return acc;
    }

    /// <summary>
    /// A node accepts no drop unless it says otherwise.
    /// </summary>
    public virtual void DragOver(IDropInfo dropInfo)
    {
    }

    public virtual void Drop(IDropInfo dropInfo)
    {
    }
}
