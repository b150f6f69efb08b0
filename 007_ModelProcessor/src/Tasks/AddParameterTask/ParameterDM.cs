/*
 * Describes one parameter to add: its type, value text, unit, description and a designation flag,
 * each kept in a private field that carries the XML mapping while the public property only passes
 * it through. Clone creates a blank instance and fills it with CloneFrom, which copies the base
 * state and then the five fields. Equals compares the base state and the same five fields.
 */
using System;
using ModelProcessor.CommonSource;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.AddParameterTask
{
	/// <summary>
	/// Параметр выбранного типа.
	/// </summary>
	[GTXmlType("Parameter")]
	public sealed class ParameterDM : 
		AbsParameterDM, IEquatable<ParameterDM>, IDeepCopyable<ParameterDM>, ICloneable
	{
		/// <summary>
		/// Тип параметра.
		/// </summary>
		public ParameterType Type
		{
			get => _type;
			set => _type = value;
		}
		[GTXmlField("Type")]
		private ParameterType _type;

		/// <summary>
		/// Текстовая строка, представляющая значение параметра.
		/// </summary>
		public string Value
		{
			get => _value;
			set => _value = value;
		}
		/// <summary>
		/// Value and Description start as empty strings, so a new instance has no null text until a
		/// setter assigns one.
		/// </summary>
		[GTXmlField("Value")]
		private string _value = "";

		/// <summary>
		/// Признак отображения параметра в семействе при создании детали. <br/>
		/// Относится только к известным компонентам семейства.
		/// </summary>
		public bool IsDesignated
		{
			get => _isDesignated;
			set => _isDesignated = value;
		}
		[GTXmlField("Designated")]
		private bool _isDesignated;

		/// <summary>
		/// Описание параметра. <br/>
		/// Если описание пустое, то описание параметра не будет изменено.
		/// </summary>
		public string Description
		{
			get => _description;
			set => _description = value;
		}
		[GTXmlField("Description")]
		private string _description = "";

		/// <summary>
		/// Единица измерения параметра.
		/// </summary>
		public Unit Unit
		{
			get => _unit;
			set => _unit = value;
		}
		[GTXmlField("Unit")]
		private Unit _unit;
		
        #region System.Object overrides

		public bool Equals(ParameterDM other)
		{
			if (other is null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Strings are compared by content with ==; the base comparison runs first and the
			// chain stops at the first mismatch.
			return base.Equals(other) &&
				_type == other._type &&
				_value == other._value &&
				_isDesignated == other._isDesignated &&
				_description == other._description &&
				_unit == other._unit;
		}

		public override bool Equals(object obj)
		{
			if (obj is null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((ParameterDM)obj);
		}
	
        #endregion
        #region ICloneable members
		
		object ICloneable.Clone() {
			return Clone();
		}

		/// <summary>
		/// Each line casts instance again, so a non-ParameterDM throws InvalidCastException.
		/// Strings are immutable, so sharing them with the source does not tie the two copies'
		/// later edits together.
		/// </summary>
		public void CloneFrom(object instance) {
			base.CloneFrom((ParameterDM)instance);
			_description = ((ParameterDM)instance)._description;
			_value = ((ParameterDM)instance)._value;
			_isDesignated = ((ParameterDM)instance)._isDesignated;
			_unit = ((ParameterDM)instance)._unit;
			_type = ((ParameterDM)instance)._type;
		}

		public ParameterDM Clone() {
			ParameterDM result = new ParameterDM();
			result.CloneFrom(this);
			return result;
		}
		
		#endregion

		public override string ToString() {
			// Prints, for example, "(T B = 5 U (D), Designated=False)" where T, B, U and D stand
			// for the type, base text, unit and description.
			return $"({_type} {base.ToString()} = {_value} {_unit} ({_description}), Designated={_isDesignated})";
		}

	}	
}
