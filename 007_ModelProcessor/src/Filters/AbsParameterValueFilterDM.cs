/*
 * Adds a comparison operator and an epsilon, kept as text, to a key/value filter model. Both are
 * XML fields and join the base class's cloning, equality and text form.
 */
using System.Globalization;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;

namespace ModelProcessor.Filters
{
    public abstract class AbsParameterValueFilterDM : AbsFilterWithKeyValuePairDM
    {
        [field: GTXmlField("operator")]
        public Operator Operator { get; set; }

        [field: GTXmlField("epsilon")]
        public string Epsilon { get; set; } = 0.0.ToString( CultureInfo.InvariantCulture );

        protected AbsParameterValueFilterDM()
        {
        }

        protected bool Equals( AbsParameterValueFilterDM other )
        {
            if( other is null )
            {
                return false;
            }

            // Epsilon is compared as text, so "0" and "0.0" count as different.
            return base.Equals( other ) && this.Operator == other.Operator && Epsilon == other.Epsilon;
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

            if( obj.GetType() != this.GetType() )
            {
                return false;
            }

            return Equals( (AbsParameterValueFilterDM)obj );
        }

        public override void CloneFrom( object instance )
        {
            // Own fields are set before the base copy, and both casts throw if the instance is not
            // of this type.
            Epsilon = ( (AbsParameterValueFilterDM)instance ).Epsilon;
            Operator = ( (AbsParameterValueFilterDM)instance ).Operator;

            base.CloneFrom( instance );
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Parameter Value {this.Operator.ToOperatorString()} with epsilon={Epsilon}";
        }
    }
}
