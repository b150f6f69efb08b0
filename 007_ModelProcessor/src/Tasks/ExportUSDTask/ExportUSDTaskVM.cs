using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ExportUSDTask
{
  /// <summary>
  /// Inherits AbsExportTaskVM
  /// </summary>
  [SettingsView(typeof(ExportUSDTaskView))]
  sealed public class ExportUSDTaskVM : AbsExportTaskVM
  {
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="dm">The data model</param>
    public ExportUSDTaskVM(ExportUSDTaskDM dm) : base(dm)
    {
    }
  }
}
