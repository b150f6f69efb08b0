/*
 * Exception with the usual three constructors, chaining to the message-and-inner-exception form
 * with an empty message or null inner exception.
 */
namespace ModelProcessorControls.Exceptions;

using System;

public class UndoOutOfRangeException : Exception
{
    public UndoOutOfRangeException(string message, Exception innerException) : base(message, innerException)
    {
    }

    public UndoOutOfRangeException() : this("")
    {
    }

    public UndoOutOfRangeException(string message) : this(message, null)
    {
    }
}
