using System.Windows.Controls;
using GongSolutions.Wpf.DragDrop;
using ModelProcessor.Tasks;
using ModelProcessor.Notification;
using MTE;
using NLog;

namespace ModelProcessor.UI.Controls.TaskStatusTable {
  /// <summary>
  /// Failed is -1 and so falls outside the 0 to 2 range of normal progress; keep the explicit
  /// numbers if values are compared or cast.
  /// </summary>
  public enum TaskStatusStatus { Queued = 0, Running = 1, Finished = 2, Failed = -1 }

  /// <summary>
  /// A read-only table of the tasks in its data context with their <see cref="TaskStatusStatus"/>.
  /// </summary>
  public partial class TaskStatusTable : UserControl {
    public TaskStatusTable() {
      InitializeComponent();
    }
  }
}
