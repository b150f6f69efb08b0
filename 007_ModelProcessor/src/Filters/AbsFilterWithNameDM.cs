/*
 * Adds a regex name match, stored as an XML field, to a filter model. It extends the base filter's
 * cloning, text form and equality to cover that match.
 */
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters
{
    public abstract class AbsFilterWithNameDM : AbsFilterDM
    {
        protected AbsFilterWithNameDM(RegexValue defaultValue)
        {
            this.MatchName = defaultValue;
        }

        /// <summary>
        /// Without an argument, the filter starts with a newly constructed RegexValue.
        /// </summary>
        protected AbsFilterWithNameDM() : this( new RegexValue() )
        {
        }

        [field: GTXmlField("MatchName")]
        public RegexValue MatchName { get; set; }

        public override void CloneFrom( object instance )
        {
            base.CloneFrom( instance );
            var filterInstance = (AbsFilterWithNameDM)instance;
            // Base fields are copied first. MatchName takes the result of Clone rather than the
            // source's reference, and the cast throws if the instance is not of this type.
            this.MatchName = filterInstance.MatchName.Clone();
        }

        public override string ToString()
        {
            return $"{base.ToString()} filtering \"{this.MatchName}\"";
        }

        protected bool Equals( AbsFilterWithNameDM other )
        {
            return base.Equals( other ) && this.MatchName.Equals( other.MatchName );
        }

        public override bool Equals( object obj )
        {
            if( obj is null )
            {
                return false;
            }

            if( ReferenceEquals( this, obj ) )
            {
                return true;
            }

            // Only an exact type match passes, so two different derived filters with equal fields
            // are never equal.
            if( obj.GetType() != this.GetType() )
            {
                return false;
            }

            return Equals( (AbsFilterWithNameDM)obj );
        }
    }
}
