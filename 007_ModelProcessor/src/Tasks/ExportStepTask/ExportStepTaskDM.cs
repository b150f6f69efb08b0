/*
 * Holds the settings of the STEP export task, which runs in profile mode. Besides the persisted
 * model-scope list, it carries a string read from the XML name StepConfig. Unlike the other tasks
 * here, it copies that string in CloneFrom, compares it in Equals and prints it in ToString. Clone
 * builds a fresh instance and fills it through CloneFrom.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace ModelProcessor.Tasks.ExportStepTask;

/// <summary>
/// Data Model for the STEP export task
/// </summary>
[Tasks.Attributes.TaskColor(TaskColor.Environment)]
[GTXmlType("StepExporterTask")]
[Categorized(Category.Export)]
[TaskViewModel(typeof(ExportStepTaskVM))]
[TitleKey("Tasks_StepExporterTask_Title")]
[DescriptionKey("Tasks_StepExporterTask_Description")]
[HelpKey("mp_Task_ExportSTEP")]
[TaskScope(Scope.Body)]
[Since(2024,02,13)]
public sealed class ExportStepTaskDM : AbsExportTaskDM, IEquatable<ExportStepTaskDM>, IDeepCopyable<ExportStepTaskDM>, ICloneable
{
    /// <summary>
    /// Defaults to one CreoModelTypes entry per kind from AllSolidCreoModelKinds, and it is stored
    /// under the XML name CreoScope.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(kind => new CreoModelTypes(kind)));

    public ExportStepTaskDM() : base(ExportMode.FromProfile) { }

    #region Cloning and Copying

    [GTXmlField("StepConfig")] [Obsolete("Use ExportProfile instead!")] 
    private string _stepConfig = "";

    public override ExportStepTaskDM Clone()
    {
        var copy = new ExportStepTaskDM();
        copy.CloneFrom(this);
        return copy;
    }

    public override void CloneFrom(object instance)
    {
        // Throws InvalidCastException when instance is of another type.
        var instanceASTaskDM = (ExportStepTaskDM)instance;
        base.CloneFrom(instanceASTaskDM);
        this._stepConfig = instanceASTaskDM._stepConfig;
    }

    ExportStepTaskDM IDeepCopyable<ExportStepTaskDM>.Clone() => Clone();

    public bool Equals(ExportStepTaskDM other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // A null other returns false before any comparison. The base comparison runs first, and
        // the StepConfig strings are compared ordinally only when it succeeds.
        bool same = true;
        same = same && base.Equals(other);
        same = same && _stepConfig.Equals(other._stepConfig);

        return same;
    }

    public override bool Equals(object obj)
    {
        return ReferenceEquals(this, obj) || obj is ExportStepTaskDM asTaskDM && Equals(asTaskDM);
    }

    public override string ToString()
    {
        return base.ToString() + " , StepConfig: " + _stepConfig + "}}";
    }
#endregion Cloning and Copying
}
