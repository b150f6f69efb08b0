/*
 * Holds the settings for a task that loads a tolerance table: the source in ToleranceFile, saved
 * in XML as ToleranceTable, and a model scope that defaults to the solid kinds only. Clone copies
 * through CloneFrom, base part first and then ToleranceFile. Equals compares the base part and
 * then the file string.
 */
using System.Collections.ObjectModel;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

using static ModelProcessor.CommonSource.CreoModelKindExtensions;

namespace ModelProcessor.Tasks.LoadToleranceTableTask;

[GTXmlType("LoadToleranceTable")]
[Categorized(category: Category.Model)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(LoadToleranceTableTaskVM))]
[TitleKey("Tasks_LoadToleranceTableTask_Title")]
[DescriptionKey("Tasks_LoadToleranceTableTask_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_LoadToleranceTable")]
[Since(year: 2024, month: 4, day: 23)]
sealed public class LoadToleranceTableTaskDM : AbsTaskDM, IDeepCopyable<LoadToleranceTableTaskDM>, IEquatable<LoadToleranceTableTaskDM>
{
    /// <summary>
    /// The XML name ToleranceTable differs from the property name, so renaming the property does
    /// not change the saved field name.
    /// </summary>
    [field: GTXmlField("ToleranceTable")]
    public string ToleranceFile { get; set; } = "";

    /// <summary>
    /// Defaults to the kinds AllSolidCreoModelKinds yields, which is narrower than the
    /// AllCreoModelKinds default used by the group-layers and config tasks.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(from kind in AllSolidCreoModelKinds()
                                                                                                                                    select new CreoModelTypes(kind));

    public override void CloneFrom(object instance)
    {
        LoadToleranceTableTaskDM origin = (LoadToleranceTableTaskDM)instance;

        base.CloneFrom(origin);
        ToleranceFile = origin.ToleranceFile;
    }

    public override AbsTaskNodeDM Clone()
    {
        LoadToleranceTableTaskDM clone = new LoadToleranceTableTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    /// <summary>
    /// The cast cannot fail because Clone always constructs this class.
    /// </summary>
    LoadToleranceTableTaskDM IDeepCopyable<LoadToleranceTableTaskDM>.Clone() => (LoadToleranceTableTaskDM)Clone();

    public bool Equals(LoadToleranceTableTaskDM? other)
    {
        return other != null && (
                ReferenceEquals(this, other) ||
                (true && base.Equals(other)
                 && ToleranceFile.Equals(other.ToleranceFile))
        );
    }

    public override bool Equals(object? obj) => obj is LoadToleranceTableTaskDM other && this.Equals(other);

    public override string ToString()
    {
        return $"{base.ToString()} - Load Tolerance Table from {ToleranceFile}";
    }
}
