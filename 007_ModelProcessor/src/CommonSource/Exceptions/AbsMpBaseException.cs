/*
 * Abstract base for this program's exceptions; its internal constructors let only types in the
 * same assembly derive from it.
 */
using System;

namespace ModelProcessor.CommonSource.Exceptions;

public abstract class AbsMpBaseException : Exception
{
    internal AbsMpBaseException(string message) : base(message)
    {
        
    }
    
    internal AbsMpBaseException(string message, Exception innerException) : base(message, innerException)
    {
        
    }
}
