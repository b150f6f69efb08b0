/*
 * A view model that only passes its data model to AbsTaskVM.
 */
namespace ModelProcessor.Tasks.UndoCheckoutTask
{
    public sealed class UndoCheckoutTaskVM(UndoCheckoutTaskDM dm) : AbsTaskVM(dm)
    {
    }
}
