/*
 * Wraps a complex filter and exposes it together with its DefaultTitleKey.
 */
using System;

namespace ModelProcessor.Filters
{
    public class ComboBoxFilterSelectorWrapper : IEquatable<ComboBoxFilterSelectorWrapper>
    {
        private readonly AbsComplexFilterDM _filter;

        public AbsComplexFilterDM Filter => _filter;

        public string DefaultTitleKey => _filter.DefaultTitleKey;

        public ComboBoxFilterSelectorWrapper(AbsComplexFilterDM filter)
        {
            _filter = filter;
        }

        /// <summary>
        /// Only the title keys are compared, so wrappers around filters that differ in their
        /// children are still equal when the keys match.
        /// </summary>
        public bool Equals(ComboBoxFilterSelectorWrapper? other) =>
            other != null && _filter.DefaultTitleKey.Equals(other._filter.DefaultTitleKey);

        public override bool Equals(object? obj)
        {
            if (obj == null) return false;

            if (ReferenceEquals(this, obj)) return true;

            return obj.GetType() == GetType() && Equals((ComboBoxFilterSelectorWrapper)obj);
        }
    }
}
