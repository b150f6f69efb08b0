/*
 * Holds the saved settings for a task that sets an environment variable from a name and a value;
 * the task is allowed in header, body and footer scopes. Its model scope defaults to every model
 * kind. Clone builds a new instance and copies into it through CloneFrom, which copies the base
 * fields first and then the two strings. Equals compares the base fields and both strings, so
 * CloneFrom, Equals and the fields must be kept in step when fields are added.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetEnvironmentVariableTask;

/// <summary>
/// The data model of <see cref="SetEnvironmentVariableTaskVM"/>.
/// </summary>
[GTXmlType("SetEnvironmentVariableTask")]
[Categorized(Category.Environment)]
[TaskColorAttribute(TaskColor.Variable)]
[TaskViewModel(typeof(SetEnvironmentVariableTaskVM))]
[TitleKey("Tasks_SetEnvironmentVariableTask_Title")]
[DescriptionKey("Tasks_SetEnvironmentVariableTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
[HelpKey("mp_Task_SetEnviVariable")]
[Since(2024, 05, 24)]
public sealed class SetEnvironmentVariableTaskDM : AbsTaskDM, IDeepCopyable<SetEnvironmentVariableTaskDM>, IEquatable<SetEnvironmentVariableTaskDM>
{
  /// <summary>
  /// Has one entry per kind from AllCreoModelKinds and is stored as CreoScope, so by default the
  /// task applies to any model type.
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(
    CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

  [field: GTXmlField(nameof(VariableName))]
  public string VariableName { get; set; } = "";

  [field: GTXmlField(nameof(VariableValue))]
  public string VariableValue { get; set; } = "";

  #region CloneFrom / Equals / ToString

  public override void CloneFrom(object instance)
  {
    SetEnvironmentVariableTaskDM dM = (SetEnvironmentVariableTaskDM)instance;
    base.CloneFrom(dM);
    // Strings are immutable, so assigning the references gives a full copy.
    VariableName = dM.VariableName;
    VariableValue = dM.VariableValue;
  }

  public override AbsTaskNodeDM Clone()
  {
    SetEnvironmentVariableTaskDM dm = new();
    dm.CloneFrom(this);

    return dm;
  }

  SetEnvironmentVariableTaskDM IDeepCopyable<SetEnvironmentVariableTaskDM>.Clone()
  {
    return (SetEnvironmentVariableTaskDM)Clone();
  }

  public bool Equals(SetEnvironmentVariableTaskDM? other)
  {
    if (other is null)
    {
      return false;
    }

    if (ReferenceEquals(this, other))
    {
      return true;
    }

    // The string comparison is ordinal and case-sensitive, so two names that differ only in case
    // count as different tasks.
    return
      true &&
      base.Equals(other) &&
      VariableName.Equals(other.VariableName) &&
      VariableValue.Equals(other.VariableValue);
  }

  public override bool Equals(object? obj)
  {
    return ReferenceEquals(this, obj) || (obj is SetEnvironmentVariableTaskDM other && Equals(other));
  }

  public override string ToString()
  {
    return $"{base.ToString()} - Set Environment Variable {VariableName} to {VariableValue}";
  }
  #endregion //CloneFrom / Equals / ToString
}
