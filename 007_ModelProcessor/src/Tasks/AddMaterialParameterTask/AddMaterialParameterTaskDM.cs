/*
 * Holds the settings of a task that adds material parameters to part models: the parameter list,
 * two replace flags and the model scope. Copying goes through CloneFrom, which builds a new list
 * from each parameter's own Clone and then hands off to the base class, and Clone uses it on a
 * fresh instance. Equality compares the base state, both flags and the parameter lists item by
 * item in order.
 */
using System;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.AddMaterialParameterTask;

[GTXmlType("AddMaterialParameter")]
[Categorized(Category.Material)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(AddMaterialParameterTaskVM))]
[TitleKey("Tasks_AddMaterialParameterTask_Title")]
[DescriptionKey("Tasks_AddMaterialParameterTask_Description")]
[TaskScope(Scope.Body)]
[Since(2026, 7, 9)]
public sealed class AddMaterialParameterTaskDM : AbsTaskDM, IDeepCopyable<AddMaterialParameterTaskDM>, IEquatable<AddMaterialParameterTaskDM>
{
    /// <summary>
    /// Defaults the scope to parts only, so assemblies are left out unless the scope is changed.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new()
    {
        new CreoModelTypes(CreoModelKind.Part)
    };

    [field: GTXmlField("ParameterList")]
    public ObservableCollection<ParameterDM> Parameters { get; set; } = new();

    [field: GTXmlField("ReplaceDescription")]
    public bool ReplaceDescription { get; set; }

    [field: GTXmlField("ReplaceDesignated")]
    public bool ReplaceDesignated { get; set; }

    public override void CloneFrom(object instance)
    {
        var dm = (AddMaterialParameterTaskDM)instance;
        ReplaceDesignated = dm.ReplaceDesignated;
        // Replaces the collection object instead of filling the existing one, so the copy ends up
        // with its own list built from each item's Clone result.
        Parameters = new ObservableCollection<ParameterDM>((from p in dm.Parameters
                                                            select p.Clone()));
        ReplaceDescription = dm.ReplaceDescription;
        // Base state is copied after this type's own values, the reverse of the order used in
        // AddMaterialTaskDM.
        base.CloneFrom(instance);
    }

    public override AddMaterialParameterTaskDM Clone()
    {
        var newDm = new AddMaterialParameterTaskDM();
        newDm.CloneFrom(this);
        return newDm;
    }

    AddMaterialParameterTaskDM IDeepCopyable<AddMaterialParameterTaskDM>.Clone() =>
        Clone();

    public bool Equals(AddMaterialParameterTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        // SequenceEqual depends on order and uses ParameterDM's equality, so lists [A, B] and [B,
        // A] make two tasks unequal.
        return base.Equals(other) && Equals(ReplaceDescription, other.ReplaceDescription) &&
               Equals(ReplaceDesignated, other.ReplaceDesignated) &&
               Parameters.SequenceEqual(other.Parameters);
    }

    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is AddMaterialParameterTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        return $"{base.ToString()} - Add a new Material Parameters {Parameters}, {ReplaceDescription}, {ReplaceDesignated}";
    }
}
