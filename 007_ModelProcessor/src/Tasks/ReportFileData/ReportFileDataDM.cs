using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ReportFileData;

/// <summary>
///  Taskdefinition Datamodel that holds all parameters for the ReportFileDataTask.
/// </summary>
[GTXmlType("ReportFileData")]
[Categorized(Category.Report)]
[TaskColor(TaskColor.Report)]
[TaskViewModel(typeof(ReportFileDataVM))]
[TitleKey("Tasks_ReportFileData_Title")]
[DescriptionKey("Tasks_ReportFileData_Description")]
[TaskScope(Scope.Body)]
[HelpKey("mp_Task_ReportFileData")]
[Since(2024, 12, 5)]
public sealed class ReportFileDataDM : AbsReportTaskDM, IDeepCopyable<ReportFileDataDM>, IEquatable<ReportFileDataDM>
{
    /// <summary>
    /// Defines whether the report hints about the model name should be written.
    /// </summary>
    [field: GTXmlField("WriteModelName")]
    public bool WriteModelName { get; set; } = default;

    /// <summary>
    /// Defines whether the report hints about the model name without potential generic should be written.
    /// </summary>
    [field: GTXmlField("WriteModelNameWithoutGeneric")]
    public bool WriteModelNameWithoutGeneric { get; set; } = default;

    /// <summary>
    /// Defines whether the report hints the common name should be written.
    /// </summary>
    [field: GTXmlField("WriteCommonName")]
    public bool WriteCommonName { get; set; } = default;

    /// <summary>
    /// Defines whether the report hints about the version of the file should be written.
    /// </summary>
    [field: GTXmlField("WriteFileVersion")]
    public bool WriteFileVersion { get; set; } = default;

    /// <summary>
    /// Defines whether the report hints about the model filename should be written.
    /// </summary>
    [field: GTXmlField("WriteFileName")]
    public bool WriteFileName { get; set; } = default;

    /// <summary>
    /// Defines whether the report hints about the model fullpath should be written.
    /// </summary>
    [field: GTXmlField("WritePath")]
    public bool WritePath { get; set; } = default;

    /// <summary>
    /// Defines whether the report hints about filesize should be written (Windows2000 and higher, else always writes
    /// "N/A")
    /// </summary>
    [field: GTXmlField("WriteSize")]
    public bool WriteSize { get; set; } = default;

    /// <summary>
    /// Defines whether the report hints about date of last modification should be written (Windows2000 or higher, else
    /// always writes "N/A").
    /// </summary>
    [field: GTXmlField("WriteDate")]
    public bool WriteDate { get; set; } = default;

    /// <summary>
    /// Defines whether the report hints wether the model is modified or unmodified (Windows2000 and higher, else always
    /// writes "N/A").
    /// </summary>
    [field: GTXmlField("WriteIsModified")]
    public bool WriteIsModified { get; set; } = default;

    /// <summary>
    /// !BEWARE: CreoScope means the Scope for elements in Creo, not to be confused with the tasks scope.
    /// Moreover, the Task scope is defined by the Task attribute
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))];

    /// <inheritdoc />
    public override void CloneFrom(object instance)
    {
        // An instance of any other type throws an invalid cast, and a null instance is passed on
        // to the base without being checked.
        var castedInstance = (ReportFileDataDM)instance;
        base.CloneFrom(castedInstance);

        // Each Write flag has to be copied here. A flag that is left out would keep its default
        // value in clones.
        this.WriteModelName = castedInstance.WriteModelName;
        this.WriteModelNameWithoutGeneric = castedInstance.WriteModelNameWithoutGeneric;
        this.WriteCommonName = castedInstance.WriteCommonName;
        this.WriteFileVersion = castedInstance.WriteFileVersion;
        this.WriteFileName = castedInstance.WriteFileName;
        this.WritePath = castedInstance.WritePath;
        this.WriteSize = castedInstance.WriteSize;
        this.WriteDate = castedInstance.WriteDate;
        this.WriteIsModified = castedInstance.WriteIsModified;
    }

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone()
    {
        // Clone is built on CloneFrom, so a copy always matches what CloneFrom copies.
        var taskData = new ReportFileDataDM();
        taskData.CloneFrom(this);
        return taskData;
    }

    ReportFileDataDM IDeepCopyable<ReportFileDataDM>.Clone()
    {
        return (ReportFileDataDM)this.Clone();
    }

    public bool Equals(ReportFileDataDM? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Every Write flag is compared here. A flag that is added to CloneFrom but not to this
        // comparison would let changed settings compare equal.
        return base.Equals(other) && this.WriteModelName == other.WriteModelName
                                  && this.WriteModelNameWithoutGeneric == other.WriteModelNameWithoutGeneric
                                  && this.WriteCommonName == other.WriteCommonName
                                  && this.WriteFileVersion == other.WriteFileVersion
                                  && this.WriteFileName == other.WriteFileName && this.WritePath == other.WritePath
                                  && this.WriteSize == other.WriteSize && this.WriteDate == other.WriteDate
                                  && this.WriteIsModified == other.WriteIsModified;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is ReportFileDataDM other && this.Equals(other);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Only the enabled flags are listed, in declaration order. When no flag is set, the output
        // ends in ": " followed by nothing.
        List<string> result = [];
        if (this.WriteModelName)
        {
            result.Add(nameof(this.WriteModelName));
        }

        if (this.WriteModelNameWithoutGeneric)
        {
            result.Add(nameof(this.WriteModelNameWithoutGeneric));
        }

        if (this.WriteCommonName)
        {
            result.Add(nameof(this.WriteCommonName));
        }

        if (this.WriteFileVersion)
        {
            result.Add(nameof(this.WriteFileVersion));
        }

        if (this.WriteFileName)
        {
            result.Add(nameof(this.WriteFileName));
        }

        if (this.WritePath)
        {
            result.Add(nameof(this.WritePath));
        }

        if (this.WriteSize)
        {
            result.Add(nameof(this.WriteSize));
        }

        if (this.WriteDate)
        {
            result.Add(nameof(this.WriteDate));
        }

        if (this.WriteIsModified)
        {
            result.Add(nameof(this.WriteIsModified));
        }

        return base.ToString() + ": " + string.Join(",", result);
    }
}
