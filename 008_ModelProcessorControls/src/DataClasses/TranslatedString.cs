using System;
using System.Collections.Generic;
using System.Globalization;
using CyraRel.Attributes;

namespace ModelProcessorControls.DataClasses
{
    /// <summary>
    /// A text with translations by language code, e.g. "Open" with "de" = "Öffnen". A language
    /// without its own translation gets the default text.
    /// </summary>
    [GTXmlType("TranslatedString")]
    public sealed class TranslatedString : IEquatable<TranslatedString>
    {
        [GTXmlField("Default")]
        private string _default;

        [GTXmlField("Translations")]
        private Dictionary<string, string> _translations = new();

        /// <summary>
        /// Used by the XML reader, which fills the fields afterwards.
        /// </summary>
        private TranslatedString() : this("")
        {
        }

        /// <param name="defaultText">The text used for every language without a translation.</param>
        public TranslatedString(string defaultText)
        {
            _default = defaultText;
        }

        /// <summary>
        /// Adds or replaces the translation for a language and returns this instance, so calls can
        /// be chained.
        /// </summary>
        public TranslatedString AddLang(string lang, string text)
        {
            _translations[lang] = text;
            return this;
        }

        /// <summary>
        /// The translation for the language. A culture name such as "de-DE" falls back to "de",
        /// and a language without a translation gets the default text.
        /// </summary>
        public string GetTranslation(string lang)
        {
            if (lang != null)
            {
                if (_translations.TryGetValue(lang, out string text))
                {
                    return text;
                }

                int dash = lang.IndexOf('-');
                if (dash > 0 && _translations.TryGetValue(lang.Substring(0, dash), out text))
                {
                    return text;
                }
            }

            return _default;
        }

        public TranslatedString Clone()
        {
            TranslatedString copy = new(_default);
            foreach (KeyValuePair<string, string> translation in _translations)
            {
                copy._translations[translation.Key] = translation.Value;
            }
            return copy;
        }

        /// <summary>
        /// Equal when the default text and all translations are equal.
        /// </summary>
        public bool Equals(TranslatedString other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (_default != other._default || _translations.Count != other._translations.Count)
            {
                return false;
            }
            foreach (KeyValuePair<string, string> translation in _translations)
            {
                if (!other._translations.TryGetValue(translation.Key, out string text) || text != translation.Value)
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj) => obj is TranslatedString other && Equals(other);

        public override int GetHashCode() => _default?.GetHashCode() ?? 0;

        /// <summary>
        /// The translation for the current UI culture.
        /// </summary>
        public override string ToString() => GetTranslation(CultureInfo.CurrentUICulture.Name);
    }
}
