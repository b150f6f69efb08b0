/*
 * Holds the settings of a list report definition task on top of the shared report definition base:
 * two flags, IncludeFileNameInReport and Append, stored through XML field attributes on their
 * backing fields. Copies are made by creating an empty instance and calling CloneFrom, which
 * copies base state before the two flags. Both explicit interface Clone methods route to the same
 * public Clone. Equality likewise checks base state first, then the flags.
 */
using System;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ReportListDefinitionTask
{
  [Categorized(Category.Report)]
  [TaskColor(TaskColor.Report)]
  [GTXmlType("ReportListDefinition")]
  [TaskViewModel(typeof(ReportListDefinitionTaskVM))]
  [TaskScope(Scope.Resources)]
  [Since(2025, 3, 11)]
  [HelpKey("mp_Task_ListReportDefinition")]
  [TitleKey("Tasks_ReportListDefinitionTask_Title")]
  [DescriptionKey("Tasks_ReportListDefinitionTask_Description")]
  public sealed class ReportListDefinitionTaskDM : AbsReportDefinitionTaskDM, IDeepCopyable<ReportListDefinitionTaskDM>, ICloneable, IEquatable<ReportListDefinitionTaskDM>
  {
    public override bool HasFilter => false; // List report has no filter.

    public override ReportListDefinitionTaskDM Clone()
    {
      ReportListDefinitionTaskDM clonedTask = new();
      // CloneFrom fills the new instance, and any field it does not copy stays at its default.
      clonedTask.CloneFrom(this);
      return clonedTask;
    }

    [field: GTXmlField("IncludeFilename")]
    public bool IncludeFileNameInReport { get; set; }

    [field: GTXmlField("AppendToFile")]
    public bool Append { get; set; }

    ReportListDefinitionTaskDM IDeepCopyable<ReportListDefinitionTaskDM>.Clone()
      => Clone();

    object ICloneable.Clone() => Clone();

    public override void CloneFrom(object instance)
    {
      // This is a direct cast, so passing an instance of another type throws InvalidCastException
      // rather than being ignored.
      ReportListDefinitionTaskDM that = (ReportListDefinitionTaskDM)instance;
      base.CloneFrom(that);

      Append = that.Append;
      IncludeFileNameInReport = that.IncludeFileNameInReport;
    }

    public bool Equals(ReportListDefinitionTaskDM other)
    {
      if (other is null)
        return false;

      if (ReferenceEquals(this, other))
        return true;

      // Two instances with equal base state still differ if either flag differs.
      return base.Equals(other) &&
             IncludeFileNameInReport == other.IncludeFileNameInReport &&
             Append == other.Append;
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(this, obj))
        return true;

      return obj is ReportListDefinitionTaskDM other && Equals(other);
    }

    public override string ToString()
      => $"{base.ToString()} - List Report Definition {IncludeFileNameInReport} {Append}";
  }
}
