using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetStyleTask;

/// <summary>
/// Note that the syncing of DM-UI
/// uses the XmlFieldAttribute's AliasName if specified which is the XML node name
/// else uses the property name.
///
/// NOTE: The deep copy depends on the exact list of all persisted properties.  Every public property
/// that has a XmlFieldAttribute is expected to be persisted and copied if there is a TaskViewModel and
/// IsApplicabilityVisible.  If there are any preferences without a XmlFieldAttribute, then the
/// deep copy with Clone() will likely fail.
/// </summary>
[GTXmlType("SetStyle")]
[Categorized(Category.Model)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(SetStyleTaskVM))]
[TitleKey("Tasks_SetStyleTask_Title")]
[DescriptionKey("Tasks_SetStyleTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_SetStyle")]
[Since(2026,01,06)]
public sealed class SetStyleTaskDM : AbsTaskDM, IDeepCopyable<SetStyleTaskDM>, IEquatable<SetStyleTaskDM>
{
    /// <summary>
    /// Defaults to assemblies only; the XML node name is CreoScope, which the DM-UI sync also uses.
    /// </summary>
    [field: GTXmlField("CreoScope")] 
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new(CreoModelKind.Assembly)];

    [field: GTXmlField("StyleName")]
    public string StyleName { get; set; } = "";
    
    /// <summary>
    /// Throws InvalidCastException if instance is not a SetStyleTaskDM; base fields are copied
    /// first, then StyleName.
    /// </summary>
    public override void CloneFrom(object instance)
    {
        var newSame = (SetStyleTaskDM)instance;
        base.CloneFrom(newSame);
        StyleName = newSame.StyleName;
    }

    /// <summary>
    /// Every copied field must be listed in CloneFrom, or the clone silently keeps its default.
    /// </summary>
    public override AbsTaskNodeDM Clone()
    {
        var retval = new SetStyleTaskDM();
        retval.CloneFrom(this);
        return retval;
    }

    /// <summary>
    /// Typed clone; the cast holds because Clone always builds a SetStyleTaskDM.
    /// </summary>
    SetStyleTaskDM IDeepCopyable<SetStyleTaskDM>.Clone()
    {
        return (SetStyleTaskDM)Clone();
    }

    public bool Equals(SetStyleTaskDM? other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        // StyleName uses ordinal, case-sensitive comparison, so "A" and "a" differ.
        var retval = base.Equals(other) && StyleName.Equals(other.StyleName);
        return retval;
    }

    /// <summary>
    /// Equals is overridden without GetHashCode here, so hashing relies on the base implementation.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (!ReferenceEquals(this, obj))
            return obj is SetStyleTaskDM other && Equals(other);
        return true;
    }

    public override string ToString()
    {
        return $"{base.ToString()} - Set Style to \"{StyleName}\"";
    }
}
