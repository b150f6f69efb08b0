/*
 * Holds the settings of the PDF export task, which runs in profile mode. The model-scope list
 * lives in an explicit field so that its setter can reject null, and that field is persisted under
 * the XML name CreoScope. Clone builds a fresh instance and fills it through CloneFrom. CloneFrom
 * checks for null and then hands the cast source to the base class. Equals compares only through
 * the base.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ExportPDFTask;

/// <summary>
/// Data Model for Export U3D PDF task
/// </summary>
[GTXmlType("PDFExporterTask")]
[Categorized(Category.Export)]
[Tasks.Attributes.TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(ExportPDFTaskVM))]
[TitleKey("Tasks_PDFExporterTask_Title")]
[DescriptionKey("Tasks_PDFExporterTask_Description")]
[HelpKey("mp_Task_ExportPDF")]
[TaskScope(Scope.Body)]
[Since(2024,04,3)]
public sealed class ExportPDFTaskDM : AbsExportTaskDM, IEquatable<ExportPDFTaskDM>, IDeepCopyable<ExportPDFTaskDM>, ICloneable
{
    [field: GTXmlField("Profile")]
    [Obsolete]
    private string Profile { get; set; } = "";

    [GTXmlField("CreoScope")]
    private ObservableCollection<CreoModelTypes> _creoMdlScope;

    public ExportPDFTaskDM() : base(ExportMode.FromProfile)
    {
        // Seeds the scope with one CreoModelTypes entry for each kind that AllSolidCreoModelKinds
        // returns, so a new task starts with all of those kinds until it is changed.
        _creoMdlScope = new (CreoModelKindExtensions.AllSolidCreoModelKinds().Select(kind => new CreoModelTypes(kind)));
    }

    internal override ObservableCollection<CreoModelTypes> CreoModelScope 
    { 
        get => _creoMdlScope;
        // A null assignment throws ArgumentNullException and leaves the previous list in place.
        set => _creoMdlScope = value ?? throw new ArgumentNullException(nameof(CreoModelScope));
    }

    #region Cloning and Copying

    public override bool Equals(object? obj)
    {
        if (obj == null) return false;

        return ReferenceEquals(this, obj) || obj is ExportPDFTaskDM asDM && Equals(asDM);
    }
    public bool Equals(ExportPDFTaskDM other)
    {
        return base.Equals(other);
    }

    ExportPDFTaskDM IDeepCopyable<ExportPDFTaskDM>.Clone() => Clone();

    public override ExportPDFTaskDM Clone()
    {
        var cpy = new ExportPDFTaskDM();
        cpy.CloneFrom(this);
        return cpy;
    }

    public override void CloneFrom(object instance)
    {
        ArgumentNullException.ThrowIfNull(instance, nameof(CloneFrom));
        var casted = (ExportPDFTaskDM)instance;
        base.CloneFrom(casted);
    }

    public override string ToString() => base.ToString() + " U3D PDF";
#endregion Cloning and copying
}
