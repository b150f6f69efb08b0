/*
 * Holds the saved settings for a dictionary-driven dimension task and adds no fields beyond those
 * inherited from AbsTaskWithDictionaryDM. The only member declared here is the model scope, which
 * defaults to every solid model kind. Clone creates a fresh instance and fills it through
 * CloneFrom, which passes all the copying to the base class. After its null and reference checks,
 * Equals also leaves the comparison to the base class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetDimensionsFromDictionaryTask;

/// <summary>
/// The data model of <see cref="SetDimensionsFromDictionaryTaskVM"/>.
/// </summary>
[GTXmlType("SetDimensionsFromDictionary")]
[Categorized(Category.Model)]
[TaskColorAttribute(TaskColor.Changing)]
[TaskViewModel(typeof(SetDimensionsFromDictionaryTaskVM))]
[TitleKey("Tasks_SetDimensionsFromDictionaryTask_Title")]
[DescriptionKey("Tasks_SetDimensionsFromDictionaryTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026, 6, 22)]
public sealed class SetDimensionsFromDictionaryTaskDM : AbsTaskWithDictionaryDM, IDeepCopyable<SetDimensionsFromDictionaryTaskDM>, IEquatable<SetDimensionsFromDictionaryTaskDM>
{
  #region Properties

  /// <summary>
  /// Built for each instance from AllSolidCreoModelKinds, with one CreoModelTypes per kind, so the
  /// default scope follows whatever that list returns; it is stored under the XML name CreoScope.
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(
    CreoModelKindExtensions.AllSolidCreoModelKinds().Select((kind) => new CreoModelTypes(kind)));

  #endregion //Properties

  #region CloneFrom / Equals / ToString

  public override void CloneFrom(object instance)
  {
    SetDimensionsFromDictionaryTaskDM dM = (SetDimensionsFromDictionaryTaskDM)instance;
    // The cast throws InvalidCastException for any other type before the base copy starts.
    base.CloneFrom(dM);
  }

  public override AbsTaskNodeDM Clone()
  {
    SetDimensionsFromDictionaryTaskDM dm = new();
    dm.CloneFrom(this);

    return dm;
  }

  SetDimensionsFromDictionaryTaskDM IDeepCopyable<SetDimensionsFromDictionaryTaskDM>.Clone()
  {
    return (SetDimensionsFromDictionaryTaskDM)Clone();
  }

  public bool Equals(SetDimensionsFromDictionaryTaskDM? other)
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
      base.Equals(other);
  }

  public override bool Equals(object? obj)
  {
    return ReferenceEquals(this, obj) || (obj is SetDimensionsFromDictionaryTaskDM other && Equals(other));
  }

  public override string ToString()
  {
    return $"{base.ToString()} - Set Dimensions from Dictionary";
  }
  #endregion //CloneFrom / Equals / ToString
}
