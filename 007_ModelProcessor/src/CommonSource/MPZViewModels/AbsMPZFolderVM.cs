using System;
using System.Collections.Generic;
using System.Windows;
using CommunityToolkit.Mvvm.Messaging;
using GongSolutions.Wpf.DragDrop;
using GTViewModelPalette;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Messages;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// Base of the folders of the project tree. Its children are built from the folder's data model
    /// and stay linked to it; nodes of the types the folder accepts can be dragged into it.
    /// </summary>
    public abstract class AbsMPZFolderVM : AbsMPZNodeVM
    {
        /// <summary>
        /// The names of the project's top folders; a nested folder may not take one of them, or it
        /// would be taken for the top folder.
        /// </summary>
        protected static readonly ISet<string> _forbiddenFolderNames =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "actionlists", "filters", "batchrules", "icons" };

        protected AbsMPZFolderVM(AbsFolderDM dataModel) : base(dataModel)
        {
            LinkChildren(dataModel);
        }

        /// <summary>
        /// The names this folder may not be renamed to; none unless the folder says otherwise.
        /// </summary>
        protected virtual ISet<string> ForbiddenFileNames => new HashSet<string>();

        /// <summary>
        /// A folder that cannot be deleted (a top folder of the project) keeps its name too.
        /// </summary>
        public override bool CanBeRenamed => CanBeDeleted;

        public override string FileName
        {
            get => base.FileName;
            set
            {
                if (ForbiddenFileNames.Contains(value))
                {
                    return;
                }

                base.FileName = value;
            }
        }

        /// <summary>
        /// Whether a node of the type may be put into this folder.
        /// </summary>
        protected virtual bool CanAcceptTypeAsChild(Type type) => typeof(AbsMPZNodeVM).IsAssignableFrom(type);

        /// <summary>
        /// With resolveName, the child is renamed to "name (2)" and so on when this folder already
        /// holds a node of its name.
        /// </summary>
        public override bool AddAndLinkChild(TreeViewItemVM child, int index = -1, bool resolveName = false)
        {
            if (resolveName && child.DataModel is AbsMPZNodeDM childDm)
            {
                childDm.FileName = BaseManager.ResolveName(DataModel, childDm.FileName);
            }

            return base.AddAndLinkChild(child, index, resolveName);
        }

        public override void DragOver(IDropInfo dropInfo)
        {
            if (CanTake(dropInfo.Data))
            {
                dropInfo.DropTargetAdorner = typeof(DropTargetHighlightAdorner);
                dropInfo.Effects = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Moves the dragged node into this folder, in the tree and in the project's temp folder; a
        /// move the data model refuses puts the node back.
        /// </summary>
        public override void Drop(IDropInfo dropInfo)
        {
            if (!CanTake(dropInfo.Data))
            {
                return;
            }

            var node = (AbsMPZNodeVM)dropInfo.Data;
            var oldParent = node.Parent!;
            var oldIndex = oldParent.Children.IndexOf(node);
            var manager = PathManager;
            var oldPath = node.DataModel.RelativePath;
            var oldName = node.DataModel.FileName;
            node.IsMoving = true;
            try
            {
                oldParent.Children.Remove(node);
                AddAndLinkChild(node, -1, true);
                if (manager is null)
                {
                    return;
                }

                var args = new NodeMoveEventArgs(manager, node.DataModel.RelativePath, oldPath);
                node.DataModel.OnMove(args);
                if (args.Cancel)
                {
                    Children.Remove(node);
                    node.DataModel.FileName = oldName;
                    oldParent.AddAndLinkChild(node, oldIndex);
                    return;
                }
            }
            finally
            {
                node.IsMoving = false;
            }

            IsExpanded = true;
            WeakReferenceMessenger.Default.Send(new GTTreeViewItemChangedMessage(
                GTTreeViewItemChangedMessage.ChangeType.NODE_MOVED, oldPath, node.DataModel.RelativePath));
        }

        /// <summary>
        /// A node of an accepted type that lies elsewhere in the tree and is neither this folder
        /// nor one that holds it.
        /// </summary>
        private bool CanTake(object? data)
        {
            if (data is not AbsMPZNodeVM { Parent: not null, CanBeDeleted: true } node ||
                ReferenceEquals(node.Parent, this) || !CanAcceptTypeAsChild(node.GetType()))
            {
                return false;
            }

            for (TreeViewItemVM? ancestor = this; ancestor is not null; ancestor = ancestor.Parent)
            {
                if (ReferenceEquals(ancestor, node))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
