/*
 * Holds the settings of a task with two options: the value that designation flags are set to, and
 * whether generics are changed. It also holds a default model scope covering every kind from
 * AllCreoModelKinds. CloneFrom copies base state first and then both options, and Clone relies on
 * it to produce an independent instance of this exact type. Equals compares base state and both
 * options, and ToString appends both for display.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ChangeAllDesignationFlagsTask;

[GTXmlType("ChangeAllDesignationFlags")]
[Categorized(Category.Parameter)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(ChangeAllDesignationFlagsTaskVM))]
[TitleKey("Tasks_ChangeAllDesignationFlagsTask_Title")]
[DescriptionKey("Tasks_ChangeAllDesignationFlagsTask_Description")]
[TaskScope(Scope.Body)]
[Since(2025, 4, 28)]
[HelpKey("mp_Task_ChangeDestinationFlags")]
public sealed class ChangeAllDesignationFlagsTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<ChangeAllDesignationFlagsTaskDM>
{
    /// <summary>
    /// The field: target tags the compiler-generated backing field rather than the property;
    /// ChangeGeneric below follows the same pattern.
    /// </summary>
    [field: GTXmlField("SetTo")]
    public SetDesignationFlagTo SetTo { get; set; }

    [field: GTXmlField("ChangeGeneric")]
    public bool ChangeGeneric { get; set; }

    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new (CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

    public override void CloneFrom(object instance)
    {
        var other = (ChangeAllDesignationFlagsTaskDM)instance;
        // Base state is copied before the two options. Any new option added to this class also has
        // to be copied here, compared in Equals and, if it should be visible, shown in ToString.
        base.CloneFrom(other);
        SetTo = other.SetTo;
        ChangeGeneric = other.ChangeGeneric;
    }

    public override AbsTaskNodeDM Clone()
    {
        var cloned = new ChangeAllDesignationFlagsTaskDM();
        cloned.CloneFrom(this);
        return cloned;
    }

    ChangeAllDesignationFlagsTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<ChangeAllDesignationFlagsTaskDM>.Clone()
    {
        return (ChangeAllDesignationFlagsTaskDM)Clone();
    }

    public bool Equals(ChangeAllDesignationFlagsTaskDM other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Two instances with equal base state still compare unequal if either SetTo or
        // ChangeGeneric differs; both are compared by value.
        return true
            && base.Equals(other)
            && SetTo.Equals(other.SetTo)
            && ChangeGeneric.Equals(other.ChangeGeneric)
            ;
    }

    public override bool Equals(object obj)
    {
        return ReferenceEquals(this, obj) || obj is ChangeAllDesignationFlagsTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        return $"{base.ToString()} - Change all Designated Flags ({SetTo}), generic: {ChangeGeneric}";
    }
}
