/*
 * Internal exception that passes its message and optional inner exception straight to
 * AbsMpBaseException.
 */
using System;

namespace ModelProcessor.CommonSource.Exceptions;

internal class ConnectionException : AbsMpBaseException
{
    public ConnectionException(string message) : base(message)
    {
        
    }
    
    public ConnectionException(string message, Exception innerException) : base(message, innerException)
    {
        
    }
}
