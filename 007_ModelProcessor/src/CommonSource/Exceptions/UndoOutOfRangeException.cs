/*
 * An exception type that passes a message to Exception; the constructor without parameters chains
 * to the message constructor.
 */
namespace ModelProcessor.CommonSource.Exceptions;

public class UndoOutOfRangeException : Exception
{
    public UndoOutOfRangeException(string message)
        :base(message)
    {
    }

    public UndoOutOfRangeException()
        :this("")
    {
        
    }
}
