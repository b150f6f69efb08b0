using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CyraRel.Attributes;

namespace ModelProcessorControls.DataClasses
{
    /// <summary>
    /// A match pattern: a text that is either a plain string (where "*" matches everything) or a
    /// regular expression. A new value is a plain string; <see cref="FromImportedRegex"/> or
    /// <see cref="IsRegex"/> make it a regular expression.
    /// </summary>
    [GTXmlType("RegexValue")]
    public sealed class RegexValue : INotifyPropertyChanged, IEquatable<RegexValue>
    {
        [GTXmlField("Value")]
        private string _value;

        [GTXmlField("IsRegex")]
        private bool _isRegex;

        public RegexValue() : this("")
        {
        }

        public RegexValue(string value)
        {
            _value = value ?? "";
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// The pattern text; setting it raises PropertyChanged.
        /// </summary>
        public string Value
        {
            get => _value;
            set
            {
                if (_value == value)
                {
                    return;
                }
                _value = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The pattern text as stored, read-only.
        /// </summary>
        public string ValueNoChange => _value;

        /// <summary>
        /// Whether the text is a regular expression rather than a plain string.
        /// </summary>
        public bool IsRegex
        {
            get => _isRegex;
            set
            {
                if (_isRegex == value)
                {
                    return;
                }
                _isRegex = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsString));
            }
        }

        public bool IsString => !_isRegex;

        /// <summary>
        /// True for the patterns that match any text: "*" as a plain string, ".*" as a regular
        /// expression.
        /// </summary>
        public bool IsMatchEverything => _isRegex ? _value == ".*" : _value == "*";

        public bool IsEmpty() => string.IsNullOrEmpty(_value);

        /// <summary>
        /// Sets the text as a plain string.
        /// </summary>
        public void SetString(string text)
        {
            Value = text;
            IsRegex = false;
        }

        /// <summary>
        /// Marks a pattern read from a legacy project as a regular expression. The text is kept as
        /// it is. Returns this instance.
        /// </summary>
        public RegexValue FromImportedRegex()
        {
            IsRegex = true;
            return this;
        }

        public RegexValue Clone()
        {
            return new RegexValue(_value) { _isRegex = _isRegex };
        }

        public bool Equals(RegexValue other)
        {
            return other is not null && _value == other._value && _isRegex == other._isRegex;
        }

        public override bool Equals(object obj) => obj is RegexValue other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(_value, _isRegex);

        public override string ToString() => _value;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
