/*
 * Exception with the three usual constructors; the parameterless one passes an empty message and
 * the message-only one passes a null inner exception.
 */
namespace ModelProcessorControls.Exceptions;

using System;

/// <summary>
///     Thrown if undo operation is not specified.
/// </summary>
public class NoUndoRedoEntrySpecifiedException : Exception
{
    public NoUndoRedoEntrySpecifiedException(string message, Exception innerException) : base(message, innerException)
    {
    }

    public NoUndoRedoEntrySpecifiedException() : this("")
    {
    }

    public NoUndoRedoEntrySpecifiedException(string message) : this(message, null)
    {
    }
}
