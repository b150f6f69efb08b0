/*
 * Constructors for two exceptions about XML attributes; each keeps the attribute name in a field,
 * and the conversion one also keeps the rejected value and the optional enum type, whose name goes
 * into the message only when given.
 */
using System;

namespace BraleNia
{
	public partial class InvalidConvertedEnumValueException
	{
		/// <summary>
		/// The constructor the other constructors of this class chain to.
		/// </summary>
		public InvalidConvertedEnumValueException(string xmlAttributeName, string actualValue, Type? enumType = null) :
				base($"The attribute {xmlAttributeName} has the value {actualValue}, which cannot be converted{(enumType is null ? "" : $" to {enumType.Name}")}.")
		{
			this.xmlAttributeName = xmlAttributeName;
			this.actualValue = actualValue;
			this.enumType = enumType;
		}
	}

	public partial class MissingRequiredAttributeException
	{
		public MissingRequiredAttributeException(string xmlAttributeName, string message) :
				base(message)
		{
			this.xmlAttributeName = xmlAttributeName;
		}
	}
}
