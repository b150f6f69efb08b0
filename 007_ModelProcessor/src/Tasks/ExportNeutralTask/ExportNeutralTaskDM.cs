/*
 * Holds the settings of one export task that runs in profile mode and keeps only a persisted
 * model-scope list of its own. Clone creates a new instance and fills it through CloneFrom, which
 * passes the cast source to the base class. Both Equals overloads end in the base comparison.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using GTViewModelPalette;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using System.Linq;

namespace ModelProcessor.Tasks.ExportNeutralTask;

/// <summary>
/// Data Model for the ExportNeutralTask
/// </summary>
[GTXmlType("ExportNeutral")]
[Categorized(Category.Export)]
[Tasks.Attributes.TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(ExportNeutralTaskVM))]
[TitleKey("Tasks_ExportNeutralTask_Title")]
[DescriptionKey("Tasks_ExportNeutralTask_Description")]
[TaskScope(Scope.Body)]
[Since(2025,04,11)]
[HelpKey("mp_Task_ExportNeutral")]
public sealed class ExportNeutralTaskDM : AbsExportTaskDM, IEquatable<ExportNeutralTaskDM>, IDeepCopyable<ExportNeutralTaskDM>, ICloneable
{
    public ExportNeutralTaskDM() : base(ExportMode.FromProfile) {}

    /// <summary>
    /// Defaults to one CreoModelTypes entry per kind from AllSolidCreoModelKinds, and the backing
    /// field is stored under the XML name CreoScope.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

    #region Copying and Cloning

    public override ExportNeutralTaskDM Clone()
    {
        var cpy = new ExportNeutralTaskDM();
        cpy.CloneFrom(this);
        return cpy;
    }

    public override void CloneFrom(object instance)
    {
        // Throws InvalidCastException when instance is of another type.
        var casted = (ExportNeutralTaskDM)instance;
        base.CloneFrom(casted);
    }

    public bool Equals(ExportNeutralTaskDM other)
    {
        return base.Equals(other);
    }

    public override bool Equals(object? obj)
    {
        if (obj == null) return false;
        // Null and other types yield false, and the same reference yields true without comparing
        // any fields.
        return ReferenceEquals(this, obj) || obj is ExportNeutralTaskDM asDM && Equals(asDM);
    }
    ExportNeutralTaskDM IDeepCopyable<ExportNeutralTaskDM>.Clone()
    {
        return Clone();
    }
    public override string ToString()
    {
        return base.ToString() + " Export Neutral";
    }
#endregion Copying and Cloning
}
