/*
 * Adds a second regex, MatchValue, to a name-matching filter, so each filter pairs a key pattern
 * handed to the base class with a value pattern. Copying, text output and equality each extend the
 * base behaviour with MatchValue.
 */
using CyraRel.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters
{
    public abstract class AbsFilterWithKeyValuePairDM : AbsFilterWithNameDM
    {
        #region Serialized members

        [field: GTXmlField("MatchValue")]
        public RegexValue MatchValue { get; set; }

        #endregion

        protected AbsFilterWithKeyValuePairDM(RegexValue defaultKeyValue, RegexValue defaultValueValue)
            : base(defaultKeyValue)
        {
            MatchValue = defaultValueValue;
        }

        /// <summary>
        /// Starts both the key pattern and MatchValue as new, separate RegexValue instances.
        /// </summary>
        protected AbsFilterWithKeyValuePairDM() : this(new RegexValue(), new RegexValue()) { }

        public override void CloneFrom(object instance)
        {
            var f = (AbsFilterWithKeyValuePairDM)instance;
            base.CloneFrom(instance);
            // Takes MatchValue through the source's Clone instead of assigning the source's
            // reference.
            MatchValue = f.MatchValue.Clone();
        }

        public override string ToString() =>
            $"{base.ToString()} = {MatchValue}";

        protected bool Equals(AbsFilterWithKeyValuePairDM other) =>
            base.Equals(other) && MatchValue.Equals(other.MatchValue);

        public override bool Equals(object? obj)
        {
            if (obj == null) return false;

            if (ReferenceEquals(this, obj)) return true;

            // Filters of different runtime types never compare equal, even when their patterns
            // match.
            return obj.GetType() == GetType() && Equals((AbsFilterWithKeyValuePairDM)obj);
        }
    }
}
