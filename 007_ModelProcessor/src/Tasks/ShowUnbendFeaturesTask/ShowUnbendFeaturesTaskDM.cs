/*
 * Data model for a drawing task that has no settings of its own, so cloning and equality only pass
 * through to AbsTaskDM after checking or creating the concrete type.
 */
using System;
using System.Collections.ObjectModel;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks.Attributes;
using System.ComponentModel;

namespace ModelProcessor.Tasks.ShowUnbendFeaturesTask;

[GTXmlType("ShowUnbendFeatures")]
[Categorized(Category.Drawing)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(ShowUnbendFeaturesTaskVM))]
[TitleKey("Tasks_ShowUnbendFeaturesTask_Title")]
[DescriptionKey("Tasks_ShowUnbendFeaturesTask_Description")]
[TaskScope(Scope.Body)]
[Since(2025, 6, 11)]
[HelpKey("mp_Task_ShowUnbendFeatures")]
public sealed class ShowUnbendFeaturesTaskDM : AbsTaskDM
, IDeepCopyable<ShowUnbendFeaturesTaskDM>, IEquatable<ShowUnbendFeaturesTaskDM>
{
    /// <summary>
    /// By default the scope is drawings only, and a new collection is created for each instance.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        [new CreoModelTypes(CreoModelKind.Drawing)];

    public override void CloneFrom(object instance)
    {
        // The cast still checks the type, so copying from another task type throws
        // InvalidCastException, even though this class copies no field of its own.
        var from = (ShowUnbendFeaturesTaskDM) instance;
        base.CloneFrom(from);
    }

    public override AbsTaskNodeDM Clone()
    {
        var dm = new ShowUnbendFeaturesTaskDM();
        dm.CloneFrom(this);
        return dm;
    }

    /// <summary>
    /// The base Clone returns AbsTaskNodeDM, and this explicit interface form casts it back; the
    /// cast always succeeds because Clone constructs a ShowUnbendFeaturesTaskDM.
    /// </summary>
    ShowUnbendFeaturesTaskDM IDeepCopyable<ShowUnbendFeaturesTaskDM>.Clone() => (ShowUnbendFeaturesTaskDM) Clone();

    public bool Equals(ShowUnbendFeaturesTaskDM other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return base.Equals(other);
    }

    public override bool Equals(object obj)
    {
        // A null obj, or one of another type, fails the is test and yields false.
        return ReferenceEquals(this, obj) || obj is ShowUnbendFeaturesTaskDM other && Equals(other);
    }

    public override string ToString()
    {
        return $"{base.ToString()} - Show Unbend Features on Views";
    }
}
