/*
 * Defines two exceptions for converted XML attributes: one carries the attribute name, the
 * offending value and the enum type, and the other carries only the attribute name. Each exposes
 * these values as read-only properties, and the standard constructors fill them with placeholders.
 */
using System;

namespace BraleNia
{
	public partial class InvalidConvertedEnumValueException : Exception
	{
		private string xmlAttributeName;
		
		public string XmlAttributeName
		{
			get
			{
				return this.xmlAttributeName;
			}
		}
		
		private string actualValue;
		
		public string ActualValue
		{
			get
			{
				return this.actualValue;
			}
		}
		
		private Type enumType;
		
		public Type EnumType
		{
			get
			{
				return this.enumType;
			}
		}
		
		public InvalidConvertedEnumValueException() : 
				this("unknown", "unknown", null)
		{
		}
		
		/// <summary>
		/// Passes "unknown" as the attribute name, the message in the value position and a null
		/// enum type.
		/// </summary>
		public InvalidConvertedEnumValueException(string message) : 
				this("unknown", message, (null))
		{
		}
		
		public InvalidConvertedEnumValueException(string message, Exception innerException) : 
				this("unknown", message, (null))
		{
		}
	}
	
	public partial class MissingRequiredAttributeException : Exception
	{
		private string xmlAttributeName;
		
		public string XmlAttributeName
		{
			get
			{
				return this.xmlAttributeName;
			}
		}
		
		public MissingRequiredAttributeException() : 
				this("unknown", "unknown")
		{
		}
		
		/// <summary>
		/// Chains to the parameterless constructor, so both the attribute name and the other value
		/// become "unknown".
		/// </summary>
		public MissingRequiredAttributeException(string message) : 
				this()
		{
		}
		
		public MissingRequiredAttributeException(string message, Exception innerException) : 
				this()
		{
		}
	}
}
