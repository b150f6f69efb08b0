/*
 * View model that passes the repaint-view task data to AbsTaskVM unchanged.
 */
namespace ModelProcessor.Tasks.RepaintViewTask;

public sealed class RepaintViewTaskVM(RepaintViewTaskDM dm) : AbsTaskVM(dm);
