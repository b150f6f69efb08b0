/*
 * Exposes each of the nine boolean output switches of ReportFileDataDM as a bindable property.
 * Every getter reads straight from the stored data model. Every setter passes the inherited
 * SetDmProperty four things: a lambda that writes the data model, the current value, the new value
 * and the property name. The view model stores no copy of the values, so the view always shows the
 * data model's current state.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportFileData;

/// <summary>
/// View Model for <see cref="ReportFileDataView"/>.
/// </summary>
[SettingsView(typeof(ReportFileDataView))]
public sealed class ReportFileDataVM : AbsReportTaskVM
{
    /// <summary>
    /// Set by the constructor; every property below reads and writes through it.
    /// </summary>
    private ReportFileDataDM dm;

    /// <summary>
    /// The same data model goes to the base constructor and into the typed field.
    /// </summary>
    public ReportFileDataVM(ReportFileDataDM dm) : base(dm)
    {
        this.dm = dm;
    }

    public bool WriteModelName
    {
        get => dm.WriteModelName;
        // All properties below follow this pattern: reading the property itself gives the current
        // value passed as the old value.
        set => SetDmProperty(val => dm.WriteModelName = val, WriteModelName, value, nameof(WriteModelName));
    }

    public bool WriteModelNameWithoutGeneric
    {
        get => dm.WriteModelNameWithoutGeneric;
        set => SetDmProperty(val => dm.WriteModelNameWithoutGeneric = val, WriteModelNameWithoutGeneric, value, nameof(WriteModelNameWithoutGeneric));
    }

    public bool WriteCommonName
    {
        get => dm.WriteCommonName;
        set => SetDmProperty(val => dm.WriteCommonName = val, WriteCommonName, value, nameof(WriteCommonName));
    }

    public bool WriteFileVersion
    {
        get => dm.WriteFileVersion;
        set => SetDmProperty(val => dm.WriteFileVersion = val, WriteFileVersion, value, nameof(WriteFileVersion));
    }

    public bool WriteFileName
    {
        get => dm.WriteFileName;
        set => SetDmProperty(val => dm.WriteFileName = val, WriteFileName, value, nameof(WriteFileName));
    }

    public bool WritePath
    {
        get => dm.WritePath;
        set => SetDmProperty(val => dm.WritePath = val, WritePath, value, nameof(WritePath));
    }

    public bool WriteSize
    {
        get => dm.WriteSize;
        set => SetDmProperty(val => dm.WriteSize = val, WriteSize, value, nameof(WriteSize));
    }


    public bool WriteDate
    {
        get => dm.WriteDate;
        set => SetDmProperty(val => dm.WriteDate = val, WriteDate, value, nameof(WriteDate));
    }

    /// <summary>
    /// This switch follows the same pattern as the others and stores its value in the data model's
    /// WriteIsModified.
    /// </summary>
    public bool WriteIsModified
    {
        get => dm.WriteIsModified;
        set => SetDmProperty(val => dm.WriteIsModified = val, WriteIsModified, value, nameof(WriteIsModified));
    }
}
