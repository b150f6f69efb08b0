/*
 * Pairs one Creo ribbon page scope with an on/off flag for a scope list. The XML attributes sit on
 * the private fields, so the saved names are Kind and IsEnabled whatever the properties are
 * called. Equality, hashing and Clone all work over the same two fields.
 */
using System;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Enums;

namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// One CreoRibbonPageScope of a scope list and whether it is switched on; a new entry is switched on.
    /// </summary>
    [GTXmlType("CreoRibbonPageScopeTypes")]
    public sealed class CreoRibbonPageScopeTypes : IEquatable<CreoRibbonPageScopeTypes>
    {
        [GTXmlField("Kind")]
        private CreoRibbonPageScope _kind;

        /// <summary>
        /// The initializer runs in both constructors, so an entry is enabled until it is set
        /// otherwise.
        /// </summary>
        [GTXmlField("IsEnabled")]
        private bool _isEnabled = true;

        /// <summary>
        /// For the deserializer.
        /// </summary>
        private CreoRibbonPageScopeTypes() { }

        public CreoRibbonPageScopeTypes(CreoRibbonPageScope kind)
        {
            _kind = kind;
        }

        public CreoRibbonPageScope Kind => _kind;

        public bool IsEnabled
        {
            get => _isEnabled;
            set => _isEnabled = value;
        }

        public CreoRibbonPageScopeTypes Clone() => new(_kind) { IsEnabled = _isEnabled };

        /// <summary>
        /// Both fields count, so the same kind once enabled and once disabled gives two unequal
        /// entries.
        /// </summary>
        public bool Equals(CreoRibbonPageScopeTypes? other) => other is not null && _kind == other._kind && _isEnabled == other._isEnabled;

        public override bool Equals(object? obj) => obj is CreoRibbonPageScopeTypes other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(_kind, _isEnabled);

        public override string ToString() => $"{_kind}: {_isEnabled}";
    }
}
