/*
 * Holds the settings of a task that writes a user variable from a dictionary: the source
 * expression to read and the name of the target variable. It builds on a base data model with
 * dictionary support and may be placed in the header, body or footer. Both strings are stored
 * under their XML field names. Clone creates a new instance and fills it through CloneFrom, which
 * copies the base state and then both strings. Equals compares the base state and both strings.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetUserVariableFromDictionaryTask;

[GTXmlType("SetUserVariableFromDictionary")]
[Categorized(Category.ModelProcessor)]
[TaskColor(TaskColor.Variable)]
[TaskViewModel(typeof(SetUserVariableFromDictionaryTaskVM))]
[TitleKey("Tasks_SetUserVariableFromDictionaryTask_Title")]
[DescriptionKey("Tasks_SetUserVariableFromDictionaryTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
[HelpKey("mp_Task_SetUserVariableDict")]
[Since(2025, 01, 16)]
public sealed class SetUserVariableFromDictionaryTaskDM :
    AbsTaskWithDictionaryDM, IDeepCopyable<SetUserVariableFromDictionaryTaskDM>
{
    /// <summary>
    /// Unlike the unit task, the default scope covers every model kind, not only solid ones, and
    /// each instance gets its own collection.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        new(CreoModelKindExtensions.AllCreoModelKinds().Select(kind => new CreoModelTypes(kind)));

    /// <summary>
    /// Both strings start empty rather than null, so Equals can call a method on them for a newly
    /// built task.
    /// </summary>
    [field: GTXmlField("SourceExpression")]
    public string SourceExpression { get; set; } = "";

    [field: GTXmlField("TargetVariable")]
    public string TargetVariable { get; set; } = "";

    public override void CloneFrom(object instance)
    {
        // The cast throws InvalidCastException when the source is of another type.
        var src = (SetUserVariableFromDictionaryTaskDM)instance;
        base.CloneFrom(src);
        SourceExpression = src.SourceExpression;
        TargetVariable = src.TargetVariable;
    }

    public override AbsTaskNodeDM Clone()
    {
        // CloneFrom overwrites the new instance's defaults with this task's values.
        var clone = new SetUserVariableFromDictionaryTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    /// <summary>
    /// The cast always succeeds because Clone builds this exact sealed type.
    /// </summary>
    SetUserVariableFromDictionaryTaskDM IDeepCopyable<SetUserVariableFromDictionaryTaskDM>.Clone() =>
        (SetUserVariableFromDictionaryTaskDM)Clone();

    public bool Equals(SetUserVariableFromDictionaryTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both string comparisons are ordinal and case-sensitive.
        return base.Equals(other)
               && SourceExpression.Equals(other.SourceExpression)
               && TargetVariable.Equals(other.TargetVariable);
    }

    /// <summary>
    /// Returns true for the same reference; otherwise null or an object of another type gives
    /// false.
    /// </summary>
    public override bool Equals(object? obj) =>
        ReferenceEquals(this, obj) || obj is SetUserVariableFromDictionaryTaskDM other && Equals(other);

    public override string ToString()
        => $"{base.ToString()} - Set User Variable from Dictionary: {SourceExpression} -> {TargetVariable}";
}
