/*
 * Describes a USD export task as a data model with no settings of its own. All of its state lives
 * in AbsExportTaskDM, and the constructor puts it in ExportMode.FromProfile mode. Clone builds a
 * fresh instance and copies state into it through CloneFrom. Equality and ToString defer wholly to
 * the base class.
 */
using System;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.ExportUSDTask
{
  /// <summary>
  /// Data model for the task ExportUSDTask
  /// Inherits from <see cref="AbsExportTaskDM"/>
  /// </summary>
  [GTXmlType("ExportUSD")]
  [Categorized(Category.Export)]
  [TaskColor(TaskColor.Environment)]
  [TaskViewModel(typeof(ExportUSDTaskVM))]
  [TitleKey("Tasks_ExportUSDTask_Title")]
  [DescriptionKey("Tasks_ExportUSDTask_Description")]
  [TaskScope(Scope.Body)]
  [HideFromPalette("IP Protected")]
  [Since(2026,6,8)]
  [ValidForCreoModels(CreoModelKind.Part, CreoModelKind.Assembly)]
  sealed public class ExportUSDTaskDM : AbsExportTaskDM, IEquatable<ExportUSDTaskDM>, IDeepCopyable<ExportUSDTaskDM>
  {
    /// <summary>
    /// Initializes the ExportUSDTaskDM
    /// </summary>
    public ExportUSDTaskDM() : base(ExportMode.FromProfile)
    { }

    #region Overriden Methods
    /// <inheritdoc />
    public override ExportUSDTaskDM Clone()
    {
      ExportUSDTaskDM clone = new ExportUSDTaskDM();
      // All copying goes through CloneFrom, so any field added to this class must also be copied
      // there.
      clone.CloneFrom(this);

      return clone;
    }

    /// <inheritdoc />
    public override void CloneFrom(object instance)
    {
      // Any argument that is not an ExportUSDTaskDM throws InvalidCastException here, before any
      // state is copied.
      ExportUSDTaskDM other = (ExportUSDTaskDM)instance;
      base.CloneFrom(other);
    }

    ExportUSDTaskDM IDeepCopyable<ExportUSDTaskDM>.Clone()
    {
      return Clone();
    }

    /// <inheritdoc />
    public bool Equals(ExportUSDTaskDM other)
    {
      if (other == null)
        return false;

      if (ReferenceEquals(this, other))
        return true;

      return base.Equals(other);
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
      return ReferenceEquals(this, obj) || (obj is ExportUSDTaskDM other && Equals(other));
    }

    ///<inheritdoc/>
    public override string ToString()
    {
      // Join over a single string returns that string, so the result equals the base text with no
      // separator added.
      return string.Join (" ", base.ToString());
    }
    #endregion
  }
}
