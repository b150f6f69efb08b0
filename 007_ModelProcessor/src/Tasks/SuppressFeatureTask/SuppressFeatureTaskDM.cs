using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.SuppressFeatureTask;

/// <summary>
/// A task used to suppress a Feature (Food-pack Feature is not supported).
/// v12.1.1
/// </summary>
[GTXmlType("SuppressFeature")]
[Categorized(Category.Model)]
[TaskColorAttribute(TaskColor.Removing)]
[TaskViewModel(typeof(SuppressFeatureTaskVM))]
[TitleKey("Tasks_SuppressFeatureTask_Title")]
[DescriptionKey("Tasks_SuppressFeatureTask_Description")]
[TaskScope(Scope.Body)]
[Since(2024, 8, 27)]
[HelpKey("mp_Task_SuppressFeature")]
public sealed class SuppressFeatureTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<SuppressFeatureTaskDM>, ICloneable, IEquatable<SuppressFeatureTaskDM>
{
  /// <summary>
  /// Using <see cref="T:ModelProcessor.CommonSource.CreoModelKind.SolidModel" /> since there is nothing special about this model in this task.
  /// v12.1.1
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new (CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));
  /// <summary>
  /// Clone the given object to this instance.
  /// v12.1.1
  /// </summary>
  /// <param name="instance">Required. The given task being copied.</param>
  /// <exception cref="!:InvalidCastException" />
  public override void CloneFrom(object instance)
  {
    // The cast throws InvalidCastException when handed another task type, so a mismatched copy
    // fails before any field changes.
    var seDM = (SuppressFeatureTaskDM)instance;
    // This task has no fields of its own, so the base copy is the whole copy.
    base.CloneFrom(seDM);
  }
  /// <summary>
  /// Not used in MPX.
  /// v12.1.1
  /// </summary>
  public override AbsTaskNodeDM Clone()
  {
    // Creating a fresh instance and filling it through CloneFrom keeps one copy path for both
    // Clone overloads.
    SuppressFeatureTaskDM newDM = new ();
    newDM.CloneFrom(this);
    return newDM;
  }
  /// <summary>
  /// The typed IDeepCopyable clone reuses the untyped one; the cast holds because Clone always
  /// builds this exact type.
  /// </summary>
  SuppressFeatureTaskDM IDeepCopyable<SuppressFeatureTaskDM>.Clone()
  {
    return (SuppressFeatureTaskDM)Clone();
  }
  /// <summary>
  /// <see cref="!:object.Equals(object)" />
  /// v12.1.1
  /// </summary>
  /// <param name="other" />
  public bool Equals(SuppressFeatureTaskDM? other)
  {
    if (other == null)
      return false;
    // With no own fields, equality is whatever the base compares.
    return ReferenceEquals(this, other) || base.Equals(other);
  }
  /// <summary>
  /// <see cref="!:object.Equals(object)" />
  /// v12.1.1
  /// </summary>
  public override bool Equals(object? obj)
  {
    // The same instance is equal without a type check; otherwise only another
    // SuppressFeatureTaskDM can match.
    return !ReferenceEquals(this, obj) ? obj is SuppressFeatureTaskDM other && Equals(other) : true;
  }
  /// <summary>
  /// v12.1.1
  /// </summary>
  /// <returns />
  public override string ToString()
  {
    return base.ToString() + " - Suppress Feature";
  }
}
