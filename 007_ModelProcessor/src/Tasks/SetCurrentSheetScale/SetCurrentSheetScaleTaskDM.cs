/*
 * Holds the saved settings for a task that sets the current sheet scale of a drawing: a scale text
 * and a model scope that defaults to drawings only. Both values are marked for XML serialization
 * under fixed names. The public Clone and the typed interface Clone both create a fresh instance
 * and fill it through CloneFrom. Any field added here must therefore be copied in CloneFrom and
 * compared in Equals to stay in step.
 */
using System;
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetCurrentSheetScale;

/// <summary>
/// The data model of <see cref="SetCurrentSheetScaleTaskVM"/>.
/// </summary>
[GTXmlType("SetCurrentSheetScale")]
[Categorized(Category.Drawing)]
[TaskColorAttribute(TaskColor.Changing)]
[TaskViewModel(typeof(SetCurrentSheetScaleTaskVM))]
[TitleKey("Tasks_SetCurrentSheetScaleTask_Title")]
[DescriptionKey("Tasks_SetCurrentSheetScaleTask_Description")]
[HelpKey("mp_Task_SetCurSheetScale")]
[TaskScope(Scope.Body)]
[Since(2024, 03, 22)]
public sealed class SetCurrentSheetScaleTaskDM : AbsTaskDM, IDeepCopyable<SetCurrentSheetScaleTaskDM>, IEquatable<SetCurrentSheetScaleTaskDM>
{
  /// <summary>
  /// Starts with a single entry, so a new task applies to drawings only; it is stored under the XML
  /// name CreoScope rather than the property name.
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new()
  { new CreoModelTypes(CreoModelKind.Drawing) };

  /// <summary>
  /// Starts empty instead of null, because Equals and ToString read it directly.
  /// </summary>
  [field: GTXmlField(nameof(Scale))]
  public string Scale { get; set; } = "";

  #region CloneFrom / Equals / ToString

  public override void CloneFrom(object instance)
  {
    SetCurrentSheetScaleTaskDM dM = (SetCurrentSheetScaleTaskDM)instance;
    base.CloneFrom(dM);
    Scale = dM.Scale;
  }

  public override AbsTaskNodeDM Clone()
  {
    SetCurrentSheetScaleTaskDM dm = new();
    dm.CloneFrom(this);

    return dm;
  }

  SetCurrentSheetScaleTaskDM IDeepCopyable<SetCurrentSheetScaleTaskDM>.Clone()
  {
    return (SetCurrentSheetScaleTaskDM)Clone();
  }

  public bool Equals(SetCurrentSheetScaleTaskDM? other)
  {
    if (other is null)
    {
      return false;
    }

    if (ReferenceEquals(this, other))
    {
      return true;
    }

    return
      true &&
      base.Equals(other) &&
      Scale.Equals(other.Scale);
  }

  public override bool Equals(object? obj)
  {
    return ReferenceEquals(this, obj) || (obj is SetCurrentSheetScaleTaskDM other && Equals(other));
  }

  public override string ToString()
  {
    return $"{base.ToString()} - Set Current Sheet Scale to {Scale}";
  }
  #endregion //CloneFrom / Equals / ToString
}
