using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetRelationsUnitSensitiveTask;

/// <summary>
/// This is some <see cref="AbsTaskDM"/>.
/// Note that the syncing of DM-UI
/// uses the XmlFieldAttribute's AliasName if specified which is the XML node name
/// else uses the property name.
///
/// NOTE: The deep copy depends on the exact list of all persisted properties.  Every public property
/// that has a XmlFieldAttribute is expected to be persisted and copied if there is a TaskViewModel and
/// IsApplicabilityVisible.  If there are any preferences without a XmlFieldAttribute, then the
/// deep copy with Clone() will likely fail.
/// </summary>
[GTXmlType("SetRelationsUnitSensitive")]
[Categorized(Category.Relations)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(SetRelationsUnitSensitiveTaskVM))]
[TitleKey("Tasks_SetRelationsUnitSensitiveTask_Title")]
[DescriptionKey("Tasks_SetRelationsUnitSensitiveTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_SetRelationsUnitSensitive")]
[Since(2024,5,14)]
public sealed class SetRelationsUnitSensitiveTaskDM : AbsTaskDM, 
    IDeepCopyable<SetRelationsUnitSensitiveTaskDM>, IEquatable<SetRelationsUnitSensitiveTaskDM>
{
    /// <inheritdoc />
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
    [
        new CreoModelTypes(CreoModelKind.Part),
        new CreoModelTypes(CreoModelKind.Assembly)
    ];

    /// <summary>
    /// Defaults to true, so a new task changes ordinary relations unless the user clears it.
    /// </summary>
    [field: GTXmlField("ApplyToRelations")]
    public bool ApplyToRelations { get; set; } = true;

    /// <summary>
    /// Defaults to false; post-regeneration relations stay untouched unless enabled.
    /// </summary>
    [field: GTXmlField("ApplyToPostRegenRelations")]
    public bool ApplyToPostRegenRelations { get; set; }

    /// <summary>
    /// Starts at the enum's default value (zero) when not set or not loaded.
    /// </summary>
    [field: GTXmlField("SetTo")]
    public SetRelationsUnitSensitiveTaskSetTo SetTo { get; set; }
    
    /// <summary>
    /// Throws InvalidCastException for any other type; any new persisted property must be copied
    /// here too, or Clone loses it.
    /// </summary>
    public override void CloneFrom(object instance)
    {
        var newSame = (SetRelationsUnitSensitiveTaskDM)instance;
        base.CloneFrom(newSame);

        ApplyToRelations = newSame.ApplyToRelations;
        ApplyToPostRegenRelations = newSame.ApplyToPostRegenRelations;
        SetTo = newSame.SetTo;
    }

    /// <summary>
    /// A fresh instance keeps its own default CreoModelScope until CloneFrom overwrites it through
    /// the base copy.
    /// </summary>
    public override AbsTaskNodeDM Clone()
    {
        var retval = new SetRelationsUnitSensitiveTaskDM();
        retval.CloneFrom(this);
        return retval;
    }

    /** <summary>A typed clone rather than just AbsTaskDM type.</summary>  */
    SetRelationsUnitSensitiveTaskDM IDeepCopyable<SetRelationsUnitSensitiveTaskDM>.Clone()
    {
        return (SetRelationsUnitSensitiveTaskDM)Clone();
    }
    
    /** <inheritdoc /> */
    public bool Equals(SetRelationsUnitSensitiveTaskDM? other)
    {
        if (other is null)
            return false;

        // Same instance short-circuits to true before comparing fields.
        if (ReferenceEquals(this, other))
            return true;
        
        // All three flags plus base state must match; add any new persisted property here as well.
        var retval = base.Equals(other)
                     && ApplyToRelations.Equals(other.ApplyToRelations)
                     && ApplyToPostRegenRelations.Equals(other.ApplyToPostRegenRelations)
                     && SetTo.Equals(other.SetTo);
        
        return retval;
    }

    /** <inheritdoc /> */
    public override bool Equals(object obj)
    {
        // Non-matching types and null both give false through the pattern match.
        if (!ReferenceEquals(this, obj))
            return obj is SetRelationsUnitSensitiveTaskDM other && Equals(other);

        return true;
    }

    /** <inheritdoc /> */
    public override string ToString()
    {
        return $"{base.ToString()} - Set Relations Unit Sensitive: {SetTo} for Relations: {ApplyToRelations} PostRegenRelations: {ApplyToPostRegenRelations}";
    }
}
