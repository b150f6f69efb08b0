using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml;
using CommunityToolkit.Mvvm.Messaging;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Messages;

namespace ModelProcessor.Tasks
{
    /// <summary>
    /// Base of the nodes of the project tree; each stands for a node of the MPX tree. Nodes whose
    /// data model holds children keep them in step with their own children: a child view model
    /// that is added or removed adds or removes its data model too.
    /// </summary>
    public abstract class AbsMPZNodeVM : TreeViewItemVM
    {
        private AbsMPZNodeDM? _linkedDataModel;

        protected AbsMPZNodeVM(AbsMPZNodeDM dataModel)
        {
            ArgumentNullException.ThrowIfNull(dataModel);
        }

        public abstract override AbsMPZNodeDM DataModel { get; }

        /// <summary>
        /// The translation key of the kind of node, such as "Task_Screen_TaskList".
        /// </summary>
        public abstract string DefaultTitleKey { get; }

        public abstract string Description { get; set; }

        /// <summary>
        /// The task list the node belongs to; null for a node outside a task list.
        /// </summary>
        public virtual MPZTaskListRootVM? TaskList => (Parent as AbsMPZNodeVM)?.TaskList;

        public override ObservableCollection<AbsDiagnostics>? Diagnostics => DataModel.Diagnostics;

        public override bool CanBeDeleted => DataModel.CanBeDeleted;

        public override bool CanBeCopied() => true;

        public override bool IsMpzModelLeaf => DataModel.IsLeaf;

        public override bool IsMpzFolder => !DataModel.IsLeaf;

        /// <summary>
        /// Renaming a node that lies in a project moves its file or folder in the project's temp
        /// folder too; a move the data model refuses keeps the old name.
        /// </summary>
        public override string FileName
        {
            get => base.FileName;
            set
            {
                var oldName = base.FileName;
                if (oldName == value)
                {
                    return;
                }

                // An empty name or a sibling's name is refused; App.HandleRenameExceptions shows
                // the message. Windows file names ignore case, so the comparison does too.
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new FileNameNotAllowedException(value);
                }

                if (DataModel.Parent?.Children.Any(c => !ReferenceEquals(c, DataModel) &&
                        string.Equals(c.FileName, value, StringComparison.OrdinalIgnoreCase)) == true)
                {
                    throw new FileNameAlreadyTakenException(value);
                }

                var manager = PathManager;
                var oldPath = manager is null ? null : DataModel.RelativePath;
                base.FileName = value;
                if (manager is null || oldPath is null)
                {
                    return;
                }

                var args = new NodeMoveEventArgs(manager, DataModel.RelativePath, oldPath);
                DataModel.OnMove(args);
                if (args.Cancel)
                {
                    DataModel.FileName = oldName;
                    OnPropertyChanged(nameof(FileName));
                    OnPropertyChanged(nameof(DisplayFileName));
                    return;
                }

                WeakReferenceMessenger.Default.Send(new GTTreeViewItemChangedMessage(
                    GTTreeViewItemChangedMessage.ChangeType.NODE_RENAMED, oldPath, DataModel.RelativePath));
            }
        }

        /// <summary>
        /// Takes the item at the path (a copied file or folder) into this node; a node takes none
        /// unless it says otherwise.
        /// </summary>
        public virtual void Paste(IDataReader<XmlReader> reader, string path, IPathManager? manager = null)
        {
        }

        /// <summary>
        /// The data manager of the project the node lies in; null for a node outside a project.
        /// </summary>
        protected IPathManager? PathManager
        {
            get
            {
                AbsMPZNodeDM? node = DataModel;
                while (node is not null and not MPZRootNodeDM)
                {
                    node = node.Parent;
                }

                return (node as MPZRootNodeDM)?.DataManager;
            }
        }

        /// <summary>
        /// True while the node is moved from one folder to another, so its removal from the old
        /// folder is no deletion.
        /// </summary>
        internal bool IsMoving { get; set; }

        /// <summary>
        /// Builds the child view models of the data model's children and from then on keeps the
        /// data model's children in step with this node's children.
        /// </summary>
        protected void LinkChildren(AbsMPZNodeDM dataModel)
        {
            IMpzVmManager manager = MpzVmManager.GetInstance();
            foreach (var child in dataModel.Children)
            {
                child.Parent = dataModel;
                base.AddAndLinkChild(manager.DataModelToViewModel(child));
            }

            _linkedDataModel = dataModel;
            Children.CollectionChanged += OnChildrenCollectionChanged;
        }

        private void OnChildrenCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var dm = _linkedDataModel!;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    foreach (var old in e.OldItems!.OfType<TreeViewItemVM>())
                    {
                        Unlink(dm, old);
                    }

                    if (e.Action == NotifyCollectionChangedAction.Replace)
                    {
                        goto case NotifyCollectionChangedAction.Add;
                    }

                    break;
                case NotifyCollectionChangedAction.Add:
                    for (var i = 0; i < e.NewItems!.Count; i++)
                    {
                        Link(dm, (TreeViewItemVM)e.NewItems[i]!, e.NewStartingIndex + i);
                    }

                    break;
                case NotifyCollectionChangedAction.Move:
                    var moved = dm.Children.FirstOrDefault(c => ReferenceEquals(c, ((TreeViewItemVM)e.OldItems![0]!).DataModel));
                    if (moved is not null)
                    {
                        dm.Children.Remove(moved);
                        dm.Children.Insert(Math.Min(e.NewStartingIndex, dm.Children.Count), moved);
                    }

                    break;
                case NotifyCollectionChangedAction.Reset:
                    dm.Children.Clear();
                    for (var i = 0; i < Children.Count; i++)
                    {
                        Link(dm, Children[i], i);
                    }

                    break;
            }
        }

        private void Link(AbsMPZNodeDM dm, TreeViewItemVM child, int index)
        {
            child.Parent = this;
            if (!child.IsUndoRedoSubscribed)
            {
                child.UndoRedoEntryCreated += OnUndoRedoEntryCreated;
            }

            if (child.DataModel is AbsMPZNodeDM childDm && !dm.Children.Any(c => ReferenceEquals(c, childDm)))
            {
                dm.Children.Insert(Math.Clamp(index, 0, dm.Children.Count), childDm);
                childDm.Parent = dm;
            }
        }

        private void Unlink(AbsMPZNodeDM dm, TreeViewItemVM child)
        {
            if (child.DataModel is not AbsMPZNodeDM childDm)
            {
                return;
            }

            // The path is taken while the node still hangs in the tree; a node without a name
            // (a batch rule) is no file anybody links to.
            var path = string.IsNullOrWhiteSpace(childDm.FileName) ? null : childDm.RelativePath;
            var index = dm.Children.ToList().FindIndex(c => ReferenceEquals(c, childDm));
            if (index >= 0)
            {
                dm.Children.RemoveAt(index);
            }

            if (child is AbsMPZNodeVM { IsMoving: false } && path is not null)
            {
                WeakReferenceMessenger.Default.Send(new GTTreeViewItemChangedMessage(
                    GTTreeViewItemChangedMessage.ChangeType.NODE_DELETED, path));
            }
        }
    }
}
