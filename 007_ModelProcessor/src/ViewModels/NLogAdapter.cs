/*
 * Acts as an NLog target that renders each event and posts it to the run page's program log on the
 * WPF UI thread. Events are dropped when no application dispatcher exists.
 */
using System.Windows;
using System.Windows.Threading;
using LogTree;
using NLog;
using NLog.Targets;

namespace ModelProcessor.ViewModels;

internal class NLogAdapter : TargetWithLayout
{
  public RunPageVM RunPage { private get; set; }

  protected override void Write(LogEventInfo logEvent)
  {
    if (Application.Current != null && Application.Current.Dispatcher != null)
    {
      // BeginInvoke queues the work without blocking the logging thread. RunPage is read only when
      // the delegate runs.
      Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.DataBind,
        new System.Action(
          delegate
          {
            // Every event is logged at Info level, whatever its NLog level.
            RunPage?.ProgramLog.LogLine(RenderLogEvent(Layout, logEvent), LogTree.LogLevel.Info, "");
            if (RunPage != null)
            {
              RunPage.ProgramLog.Status = NodeStatus.Indeterminate;
            }
          }));
    }
  }
}
