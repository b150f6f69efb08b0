using System.ComponentModel;

namespace ModelProcessor.CommonSource.Exceptions;

/// <summary>
/// Temporary solution to enums being additive when a new value is added resulting in existing enum sets not being invalid
/// Creates better documentation and promotes unified behaviour over confusing Exceptions
/// </summary>
public class InvalidEnumArgumentException<T> : InvalidEnumArgumentException
{
    /// <summary>
    /// Example: value 7 of enum Color gives "Value 7 of enum Color is not supported".
    /// </summary>
    public InvalidEnumArgumentException(T value) : base($"Value {value} of enum {typeof(T).Name} is not supported")
    {
    }
}
