using System;
using System.Collections.ObjectModel;
using System.Reflection;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource.Diagnostics;

namespace ModelProcessorControls.DataClasses
{
    /// <summary>
    /// Base of every data-model tree node (project nodes, filters, user-input dialog elements): the
    /// parent link, the children, the node's diagnostics and its help key.
    /// </summary>
    public abstract class AbsNode<T> where T : AbsNode<T>
    {
        /// <summary>
        /// The node this one hangs under; null for a root or a detached node.
        /// </summary>
        public T? Parent { get; set; }

        /// <summary>
        /// The child nodes; a node without children returns an empty collection.
        /// </summary>
        public virtual ObservableCollection<T> Children => [];

        internal virtual bool HasChildren => Children.Count > 0;

        internal virtual bool IsLeaf => !HasChildren;

        internal virtual bool IsSubFolder => false;

        public virtual bool CanBeDeleted => false;

        public bool IsSelected { get; set; }

        /// <summary>
        /// The help key of the node's type, from its [HelpKey] attribute.
        /// </summary>
        public virtual string HelpKey => GetType().GetCustomAttribute<HelpKeyAttribute>()?.Key ?? "";

        /// <summary>
        /// What the last check of the node found.
        /// </summary>
        public ObservableCollection<AbsDiagnostics> Diagnostics { get; } = [];

        /// <summary>
        /// Copies the state of the given node of the same type into this one. The base holds no
        /// state that a copy takes over: the parent is wherever the copy is put.
        /// </summary>
        public virtual void CloneFrom(object instance)
        {
        }

        /// <summary>
        /// Folds the subtree depth first, this node before its children.
        /// </summary>
        public TAcc FoldlDfs<TAcc>(TAcc seed, Func<TAcc, T, TAcc> func)
        {
            var acc = func(seed, (T)this);
            foreach (var child in Children)
            {
                acc = child.FoldlDfs(acc, func);
            }
            return acc;
        }
    }
}
