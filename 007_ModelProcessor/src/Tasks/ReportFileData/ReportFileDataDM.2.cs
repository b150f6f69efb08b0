using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Exceptions;
using ModelProcessor.Model;
using ModelProcessor.Modifications.Enums;
using ModelProcessor.Regex;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportFileData;

/// <summary>
/// Data Model for <see cref="ReportFileDataTask"/>.
/// </summary>
[GTXmlType(Constants.XML_TAG)]
[Categorized(Category.Report)]
[TaskColor(TaskColor.Report)]
[TaskViewModel(typeof(ReportFileDataVM))]
[TitleKey("Tasks_ReportFileDataTask_Title")]
[DescriptionKey("Tasks_ReportFileDataTask_Description")]
[TaskScope(Attributes.Scope.Root)]
[HelpKey("mp_Task_ReportFileData")]
[Since(2024, 12, 27)]
public sealed class ReportFileDataDM : AbsReportTaskDM
{
    /// <summary>
    /// Report the model name.
    /// </summary>
    [field: GTXmlField("WriteModelName")]
    public bool WriteModelName { get; set; } = true;

    /// <summary>
    /// Report the model name without generic.
    /// </summary>
    [field: GTXmlField("WriteModelNameWithoutGeneric")]
    public bool WriteModelNameWithoutGeneric { get; set; } = false;

    /// <summary>
    /// Report the common name.
    /// </summary>
    [field: GTXmlField("WriteCommonName")]
    public bool WriteCommonName { get; set; } = false;

    /// <summary>
    /// Report the file version.
    /// </summary>
    [field: GTXmlField("WriteFileVersion")]
    public bool WriteFileVersion { get; set; } = true;

    /// <summary>
    /// Report the file name.
    /// </summary>
    [field: GTXmlField("WriteFileName")]
    public bool WriteFileName { get; set; } = false;

    /// <summary>
    /// Report the path.
    /// </summary>
    [field: GTXmlField("WritePath")]
    public bool WritePath { get; set; } = false;

    /// <summary>
    /// Report the size.
    /// </summary>
    [field: GTXmlField("WriteSize")]
    public bool WriteSize { get; set; } = false;

    /// <summary>
    /// Report the date.
    /// </summary>
    [field: GTXmlField("WriteDate")]
    public bool WriteDate { get; set; } = false;

    /// <summary>
    /// Report if the file is modified.
    /// </summary>
    [field: GTXmlField("WriteIsModified")]
    public bool WriteIsModified { get; set; } = false;
}
