/*
 * Declares a paired Redo and Undo operation that implementers supply.
 */
namespace ModelProcessor.UndoRedo;

public interface IUndoCommand
{
    void Redo();
    void Undo();
}
