/*
 * Holds the settings of a task that works on drawing models: a RegexValue pattern for the old name
 * and a plain replacement name, stored for XML through attributes on the backing fields. Copying
 * goes from Clone to CloneFrom, which casts the source and hands the base part to base.CloneFrom
 * before copying its own fields. Equality compares base state plus both fields, and ToString folds
 * them into a one-line summary.
 */
using System;
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;


namespace ModelProcessor.Tasks.ReplaceDrawingModelTask;

[GTXmlType("ReplaceDrawingModel")]
[Categorized(Category.Drawing)]
[TaskColor(Tasks.Attributes.TaskColor.Changing)]
[TaskViewModel(typeof(ReplaceDrawingModelTaskVM))]
[TitleKey("Tasks_ReplaceDrawingModelTask_Title")]
[DescriptionKey("Tasks_ReplaceDrawingModelTask_Description")]
[TaskScope(Tasks.Attributes.Scope.Body)]
[Since(2026, 7, 21)]
public sealed class ReplaceDrawingModelTaskDM : AbsTaskDM, IDeepCopyable<ReplaceDrawingModelTaskDM>, ICloneable, IEquatable<ReplaceDrawingModelTaskDM>

{
    /// <summary>
    /// The default scope is a single Drawing kind, and the attribute on the backing field stores it
    /// under the XML name CreoScope rather than the property name.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new CreoModelTypes(CreoModelKind.Drawing)];

    [field: GTXmlField(nameof(OldName))]
    public RegexValue OldName { get; set; } = new RegexValue();

    [field: GTXmlField(nameof(NewName))]
    public string NewName { get; set; } = "";

    /// <summary>
    /// A non-null instance of another type throws InvalidCastException here. OldName goes through
    /// its own Clone, while NewName, an immutable string, is assigned as is.
    /// </summary>
    public override void CloneFrom(object instance)
    {
        ReplaceDrawingModelTaskDM otherReplaceDrawingModelTaskDM = (ReplaceDrawingModelTaskDM)instance;
        base.CloneFrom(otherReplaceDrawingModelTaskDM);
        OldName = otherReplaceDrawingModelTaskDM.OldName.Clone();
        NewName = otherReplaceDrawingModelTaskDM.NewName;
    }

    public override AbsTaskNodeDM Clone()
    {
        ReplaceDrawingModelTaskDM replaceDrawingModelTaskDM = new ReplaceDrawingModelTaskDM();
        replaceDrawingModelTaskDM.CloneFrom(this);
        return replaceDrawingModelTaskDM;
    }

    /// <summary>
    /// This is an explicit implementation so the typed Clone does not clash with the public
    /// override. The cast cannot fail because Clone always constructs this type.
    /// </summary>
    ReplaceDrawingModelTaskDM IDeepCopyable<ReplaceDrawingModelTaskDM>.Clone()
    {
        return (ReplaceDrawingModelTaskDM)Clone();
    }

    /// <summary>
    /// The checks run in order: null is never equal, the == test gives an early true, and otherwise
    /// base state, OldName through its Equals, and NewName by ordinal string comparison must all
    /// match.
    /// </summary>
    public bool Equals(ReplaceDrawingModelTaskDM? other)
    {
        if (other == null)
        {
            return false;
        }
        if (this == other)
        {
            return true;
        }
        if (base.Equals(other) && OldName.Equals(other.OldName) && NewName == other.NewName)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true when obj passes the == test; otherwise only another instance of this type can
    /// be equal, through the typed overload.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (this != obj)
        {
            if (obj is ReplaceDrawingModelTaskDM other)
            {
                return Equals(other);
            }
            return false;
        }
        return true;
    }

    public override string ToString()
    {
        return $"{base.ToString()} - Replace Drawing Model Instance {OldName} with {NewName}";
    }
}
