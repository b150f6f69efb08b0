/*
 * An exception type that only passes its message on to the base Exception.
 */
namespace ModelProcessor.CommonSource.Exceptions;

public class NoUndoRedoEntrySpecifiedException : Exception
{
    public NoUndoRedoEntrySpecifiedException(string message)
        :base(message)
    {
    }
}
