using System;
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// One CreoModelKind of a scope list and whether it is switched on; a new entry is switched on.
    /// </summary>
    [GTXmlType("CreoModelTypes")]
    public sealed class CreoModelTypes : IEquatable<CreoModelTypes>
    {
        [GTXmlField("Kind")]
        private CreoModelKind _kind;

        [GTXmlField("IsEnabled")]
        private bool _isEnabled = true;

        /// <summary>
        /// For the deserializer.
        /// </summary>
        private CreoModelTypes() { }

        public CreoModelTypes(CreoModelKind kind)
        {
            _kind = kind;
        }

        public CreoModelKind Kind => _kind;

        public bool IsEnabled
        {
            get => _isEnabled;
            set => _isEnabled = value;
        }

        public CreoModelTypes Clone() => new(_kind) { IsEnabled = _isEnabled };

        public bool Equals(CreoModelTypes? other) => other is not null && _kind == other._kind && _isEnabled == other._isEnabled;

        public override bool Equals(object? obj) => obj is CreoModelTypes other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(_kind, _isEnabled);

        public override string ToString() => $"{_kind}: {_isEnabled}";
    }
}
