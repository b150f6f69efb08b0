using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using CyraRel.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters
{
    /// <summary>
    /// A filter containing children which are also filters.
    /// </summary>
    public abstract class AbsComplexFilterDM : AbsFilterNodeDM, IDeepCopyable<AbsComplexFilterDM>
    {
        /// <summary>
        /// The children of this filter.
        /// </summary>
        [GTXmlField("Children")]
        private ObservableCollection<AbsFilterNodeDM> _children = new ObservableCollection<AbsFilterNodeDM>();

        /// <summary>
        /// Redeclared abstract with a narrower return type, so every concrete complex filter must
        /// supply its own copy and callers get an AbsComplexFilterDM without a cast.
        /// </summary>
        public override abstract AbsComplexFilterDM Clone();

        /// <summary>
        /// Returns the children of this filter.
        /// </summary>
        public sealed override ObservableCollection<AbsFilterNodeDM> Children => _children;

        /// <summary>
        /// Adds a child to this filter's children. Sets this as its parent.
        /// </summary>
        public void AddChild(AbsFilterNodeDM child)
        {
            // Parent is assigned before the child enters the collection, so CollectionChanged
            // handlers, which run during Add, already see the parent set.
            child.Parent = this;
            Add(child);
        }

        /// <summary>
        /// Adds a range of children to this filter's children. Do not forget to set their parents.
        /// </summary>
        public void AddChildren(IEnumerable<AbsFilterNodeDM> child)
        {
            foreach (var c in child)
                Add(c);
        }

        /// <summary>
        /// Removes the child with the highest index.
        /// </summary>
        /// <returns>The removed child.</returns>
        public virtual AbsFilterNodeDM? PopChild() =>
            Count <= 0 ? null : RemoveChild((uint)(Count - 1));

        /// <summary>
        /// Removes a child at a specific index.
        /// </summary>
        /// <param name="index">The given index.</param>
        /// <returns>The child removed. Null if the index is out of bounds or there are no children.</returns>
        public virtual AbsFilterNodeDM? RemoveChild(uint index)
        {
            // The index is unsigned, so negative values cannot arrive. Out-of-range or empty
            // returns null instead of throwing.
            if (index >= Count || Count == 0)
                return null;

            // Read before RemoveAt, because afterwards this slot holds the following child.
            var childAt = this[(int)index];
            RemoveAt((int)index);
            return childAt;
        }

        #region ICollection implementation

        public IEnumerator<AbsFilterNodeDM> GetEnumerator() => _children.GetEnumerator();

        public void Add(AbsFilterNodeDM item) => _children.Add(item);

        public void Clear() => _children.Clear();

        public bool Contains(AbsFilterNodeDM item) => _children.Contains(item);

        public void CopyTo(AbsFilterNodeDM[] array, int arrayIndex) => _children.CopyTo(array, arrayIndex);

        public bool Remove(AbsFilterNodeDM item) => _children.Remove(item);

        public int Count => _children.Count;

        public bool IsReadOnly => false;

        public int IndexOf(AbsFilterNodeDM item) => _children.IndexOf(item);

        public void Insert(int index, AbsFilterNodeDM item) => _children.Insert(index, item);

        public void RemoveAt(int index) => _children.RemoveAt(index);

        public AbsFilterNodeDM this[int index]
        {
            get => _children[index];
            // Only this setter rejects null. Add and Insert forward to the collection unchecked.
            set => _children[index] = value ??
                                      throw new
                                          ArgumentNullException(
                                              nameof(value),
                                              $"The children of an {nameof(AbsComplexFilterDM)} must not be null!");
        }

        #endregion

        internal sealed override bool HasChildren => _children.Count > 0;

        internal sealed override bool IsLeaf => false;

        /// <summary>
        /// Children are compared in order using their own Equals, so the check recurses through the
        /// subtree. The same children in a different order are unequal.
        /// </summary>
        protected bool Equals(AbsComplexFilterDM other) =>
            other != null && base.Equals(other) && _children.SequenceEqual(other._children);

        public override bool Equals(object? obj)
        {
            if (obj == null) return false;

            if (ReferenceEquals(this, obj)) return true;

            // Requires the exact same runtime type, so two different subclasses with equal fields
            // are never equal.
            return obj.GetType() == GetType() && Equals((AbsComplexFilterDM)obj);
        }

        public override void CloneFrom(object instance)
        {
            // Each child is copied through its own Clone, so the copy shares no child nodes with
            // the source. This also replaces the collection instance, so handlers attached to the
            // old Children collection stop seeing changes. The cast throws if instance is not an
            // AbsComplexFilterDM.
            _children = new ObservableCollection<AbsFilterNodeDM>(
                ((AbsComplexFilterDM)instance)._children.Select(
                    c => c.Clone()));

            base.CloneFrom(instance);
        }

        /// <summary>
        /// Each child renders through its own ToString, so output nests, e.g. "... with children
        /// [x,y]".
        /// </summary>
        public override string ToString() =>
            base.ToString() + " with children [" + string.Join(",", Children) + "]";
    }
}
