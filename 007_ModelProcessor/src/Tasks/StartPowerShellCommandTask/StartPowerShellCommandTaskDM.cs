using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.License;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.StartMsdosCommandTask;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.StartPowerShellCommandTask;

/// <summary>
/// A task used to invoke a powershell command via the ShellCommandBackgroundRunner.
/// v12.1.1
/// </summary>
[GTXmlType("StartPowerShellCommand")]
[Categorized(Category.Environment)]
[TaskColorAttribute(TaskColor.Environment)]
[TaskViewModel(typeof(StartPowerShellCommandTaskVM))]
[TitleKey("Tasks_StartPowerShellCommandTask_Title")]
[DescriptionKey("Tasks_StartPowerShellCommandTask_Description")]
[HelpKey("mp_Task_PowerShellCmd")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
[Since(2024, 6, 6)]
[RequiredLicense(LicenseKind.Rework)]
public sealed class StartPowerShellCommandTaskDM : AbsShellCommandTaskDM, IDeepCopyable<StartPowerShellCommandTaskDM>, ICloneable, IEquatable<StartPowerShellCommandTaskDM>
{
  /// <summary>
  /// Using <see cref="T:ModelProcessor.CommonSource.CreoModelKind.AnyModel" /> since there is nothing special about an assembly model in this task, but add the environment check
  /// v12.1.1
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new (CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));
  /// <summary>
  /// Clone from another instance of Group/Config/Client whatever.
  /// v12.5.0
  /// </summary>
  /// <param name="instance">The instance to clone from.</param>
  /// <exception cref="!:InvalidCastException" />
  public override void CloneFrom(object instance)
  {
    // The cast throws InvalidCastException for another task type; nothing else is copied, since
    // this class adds no fields.
    var shellDM = (StartPowerShellCommandTaskDM)instance;
    base.CloneFrom(shellDM);
  }
  /// <summary>
  /// Not used in MP.
  /// v12.3.3
  /// </summary>
  /// <returns />
  public override AbsTaskNodeDM Clone()
  {
    // Copying through CloneFrom keeps one copy path for both Clone overloads.
    StartPowerShellCommandTaskDM newDM = new ();
    newDM.CloneFrom(this);
    return newDM;
  }
  StartPowerShellCommandTaskDM IDeepCopyable<StartPowerShellCommandTaskDM>.Clone()
  {
    // The cast holds because Clone always builds this exact type.
    return (StartPowerShellCommandTaskDM)Clone();
  }
  /// <summary>
  /// <see cref="!:Object.Equals(Object)" />.
  /// v12.1.1
  /// </summary>
  /// <param name="other" />
  public bool Equals(StartPowerShellCommandTaskDM? other)
  {
    // Equality rests entirely on the base fields, and a null other is never equal.
    return other != null && (ReferenceEquals(this, other) || base.Equals(other));
  }
  /// <summary>
  /// <see cref="!:object.Equals(object)" />
  /// v12.1.1
  /// </summary>
  public override bool Equals(object? obj)
  {
    // The same instance is equal without further checks; only another StartPowerShellCommandTaskDM
    // can otherwise match.
    return !ReferenceEquals(this, obj) ? obj is StartPowerShellCommandTaskDM other && Equals(other) : true;
  }

  /// <summary>
  /// v12.1.1
  /// </summary>
  /// <returns />
  public override string ToString()
  {
    return base.ToString() + " - MS-DOS";
  }
}
