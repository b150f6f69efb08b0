/*
 * Holds the settings of the SAT export task. Unlike the other export tasks here, it starts in
 * settings mode, and it adds three persisted options: an assembly configuration and two flags for
 * quilts and solids. CloneFrom copies the base state first and then the three options. Equals
 * checks the same options only after the base comparison succeeds, so both methods must be kept in
 * step when a field is added.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using GTViewModelPalette;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using System.Linq;

namespace ModelProcessor.Tasks.ExportSATTask;

/// <summary>
/// Data Model for the SAT export task
/// </summary>
[GTXmlType("ExportSAT")]
[Categorized(Category.Export)]
[Tasks.Attributes.TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(ExportSATTaskVM))]
[TitleKey("Tasks_ExportSATTask_Title")]
[DescriptionKey("Tasks_ExportSATTask_Description")]
[TaskScope(Scope.Body)]
[Since(2025,04,24)]
[HelpKey("mp_Task_ExportACIS")]
public sealed class ExportSATTaskDM : AbsExportTaskDM, IEquatable<ExportSATTaskDM>, IDeepCopyable<ExportSATTaskDM>, ICloneable
{
    public ExportSATTaskDM() : base(ExportMode.FromSettings) {}

    /// <summary>
    /// Defaults to one CreoModelTypes entry per kind from AllSolidCreoModelKinds, and it is stored
    /// under the XML name CreoScope.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

    [field: GTXmlField("AssemblyConfig")]
    public SATAssyConfig AssemblyConfig { get; set; }

    [field: GTXmlField("ExportQuilts")]
    public bool ExportQuilts { get; set; }

    [field: GTXmlField("ExportSolids")]
    public bool ExportSolids { get; set; }

    #region Copying and Cloning
    public override ExportSATTaskDM Clone()
    {
        var cpy = new ExportSATTaskDM();
        cpy.CloneFrom(this);
        return cpy;
    }

    public override void CloneFrom(object instance)
    {
        // A null instance throws ArgumentNullException here, and an instance of another type
        // throws InvalidCastException on the cast.
        ArgumentNullException.ThrowIfNull(instance, nameof(CloneFrom));
        var casted = (ExportSATTaskDM)instance;
        base.CloneFrom(casted);
        AssemblyConfig = casted.AssemblyConfig;
        ExportQuilts = casted.ExportQuilts;
        ExportSolids = casted.ExportSolids;
    }

    public bool Equals(ExportSATTaskDM other)
    {
        var equals = base.Equals(other);
        if (equals)
        {
            // Each step short-circuits once a field differs, so the result is true only when all
            // three options match. For example, equal base state with ExportQuilts true on one
            // side and false on the other yields false.
            equals = equals && AssemblyConfig == other.AssemblyConfig;
            equals = equals && ExportQuilts == other.ExportQuilts;
            equals = equals && ExportSolids == other.ExportSolids;
        }
        return equals;
    }

    public override bool Equals(object? obj)
    {
        if (obj == null) return false;
        return ReferenceEquals(this, obj) || obj is ExportSATTaskDM asDM && Equals(asDM);
    }

    ExportSATTaskDM IDeepCopyable<ExportSATTaskDM>.Clone() => Clone();

    public override string ToString()
    {
        return $"{base.ToString()} Export SAT: {ExportQuilts} {ExportSolids} (AssemblyKind {AssemblyConfig})";
    }
#endregion Copying and Cloning
}
