/*
 * Pairs an MpuExecuteScope with an on/off flag, and stores both fields as XML through the GTXml
 * attributes. A parameterless construction starts with IsEnabled true. Equality and the hash code
 * cover both fields, so two entries with the same scope but different flags are not equal.
 */
using System;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Enums;

namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// One MpuExecuteScope of a scope list and whether it is switched on; a new entry is switched on.
    /// </summary>
    [GTXmlType("MpuExecuteScopeTypes")]
    public sealed class MpuExecuteScopeTypes : IEquatable<MpuExecuteScopeTypes>
    {
        [GTXmlField("Kind")]
        private MpuExecuteScope _kind;

        [GTXmlField("IsEnabled")]
        private bool _isEnabled = true;

        /// <summary>
        /// For the deserializer.
        /// </summary>
        private MpuExecuteScopeTypes() { }

        public MpuExecuteScopeTypes(MpuExecuteScope kind)
        {
            _kind = kind;
        }

        public MpuExecuteScope Kind => _kind;

        public bool IsEnabled
        {
            get => _isEnabled;
            set => _isEnabled = value;
        }

        /// <summary>
        /// The copy is separate, so changing its IsEnabled leaves this entry unchanged.
        /// </summary>
        public MpuExecuteScopeTypes Clone() => new(_kind) { IsEnabled = _isEnabled };

        public bool Equals(MpuExecuteScopeTypes? other) => other is not null && _kind == other._kind && _isEnabled == other._isEnabled;

        public override bool Equals(object? obj) => obj is MpuExecuteScopeTypes other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(_kind, _isEnabled);

        /// <summary>
        /// For example, an enabled entry prints as its scope name followed by ": True".
        /// </summary>
        public override string ToString() => $"{_kind}: {_isEnabled}";
    }
}
