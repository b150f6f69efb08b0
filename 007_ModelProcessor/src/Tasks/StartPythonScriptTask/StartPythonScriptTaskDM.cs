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

namespace ModelProcessor.Tasks.StartPythonScriptTask;

/// <summary>
/// A task used to start a python script process with environment override using the ShellCommandBackgroundRunner.
/// v12.1.1.3
/// </summary>
[GTXmlType("StartPythonScript")]
[Categorized(Category.Environment)]
[TaskColorAttribute(TaskColor.Environment)]
[TaskViewModel(typeof(StartPythonScriptTaskVM))]
[TitleKey("Tasks_StartPythonScriptTask_Title")]
[DescriptionKey("Tasks_StartPythonScriptTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
[HelpKey("mp_Task_StartPython")]
[Since(2024, 11, 19)]
[RequiredLicense(LicenseKind.Rework)]
public sealed class StartPythonScriptTaskDM : AbsShellCommandTaskDM, IDeepCopyable<StartPythonScriptTaskDM>, ICloneable, IEquatable<StartPythonScriptTaskDM>
{
  /// <summary>
  /// True to have Model Processor temporarily override MSA_GTPY_MSPYTHON_PATH with the value of PythonInterpreter for the python process.
  /// v12.1.1.3
  /// </summary>
  [field: GTXmlField("OverridePythonInterpreterExecutable")]
  public bool OverridePythonInterpreterExecutable { get; set; }
  /// <summary>
  /// Using <see cref="T:ModelProcessor.CommonSource.CreoModelKind.AnyModel" /> since there is nothing special about an assembly model in this task, but add the environment check
  /// v12.1.1
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new (CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));
  /// <summary>
  /// Clone from another instance of Group/Config/Client whatever.
  /// v12.1.1
  /// </summary>
  /// <param name="instance">The instance to clone from.</param>
  /// <exception cref="!:InvalidCastException" />
  public override void CloneFrom(object instance)
  {
    // The cast throws InvalidCastException for any other task type, before any field is
    // overwritten.
    var shellDM = (StartPythonScriptTaskDM)instance;
    // The interpreter flag is copied here because the base copy knows nothing about it.
    OverridePythonInterpreterExecutable = shellDM.OverridePythonInterpreterExecutable;
    base.CloneFrom(shellDM);
  }
  /// <summary>
  /// Not used in MP.
  /// v12.1.1
  /// </summary>
  /// <returns />
  public override AbsTaskNodeDM Clone()
  {
    // Clone goes through CloneFrom so that adding a field needs only one copy update.
    StartPythonScriptTaskDM newDM = new ();
    newDM.CloneFrom(this);
    return newDM;
  }
  StartPythonScriptTaskDM IDeepCopyable<StartPythonScriptTaskDM>.Clone()
  {
    // The cast holds because Clone always returns a StartPythonScriptTaskDM.
    return (StartPythonScriptTaskDM)Clone();
  }
  /// <summary>
  /// <see cref="!:Object.Equals(Object)" />.
  /// v12.1.1
  /// </summary>
  /// <param name="other" />
  public bool Equals(StartPythonScriptTaskDM? other)
  {
    // Both the base fields and the interpreter flag must match; a null other is never equal.
    return other != null && (ReferenceEquals(this, other) || base.Equals(other) && OverridePythonInterpreterExecutable == other.OverridePythonInterpreterExecutable);
  }
  /// <summary>
  /// <see cref="!:object.Equals(object)" />
  /// v12.1.1
  /// </summary>
  public override bool Equals(object? obj)
  {
    // Reference identity short-circuits to true; any other type, or null, is never equal.
    return !ReferenceEquals(this, obj) ? obj is StartPythonScriptTaskDM other && Equals(other) : true;
  }

  /// <summary>
  /// v12.1.1
  /// </summary>
  /// <returns />
  public override string ToString()
  {
    // The interpreter suffix appears only when the override flag is set, so two otherwise
    // identical tasks can be told apart in text.
    return base.ToString() + " - Python Script" + (OverridePythonInterpreterExecutable ? " with custom interpreter executable" : "");
  }
}
