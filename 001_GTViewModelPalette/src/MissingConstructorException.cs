namespace GTViewModelPalette;

/// <summary>
/// Thrown when a type has no constructor that an instance can be created with.
/// </summary>
public class MissingConstructorException : Exception
{
    public MissingConstructorException(Type type) : base($"The type {type.FullName} has no suitable constructor.")
    {
    }
}
