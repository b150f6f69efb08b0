namespace ModelProcessor.CommonSource.Data;

/// <summary>
/// This interface marks a class as capable of exporting the MPX to a temporary folder
/// by means of an <see cref="IDataWriter{_}"/>.
/// </summary>
public interface IMPXExporter<TWriter>
{
    /// <summary>
    /// Returns the path of the folder the MPX was written to.
    /// </summary>
    string ExportMPXToTempFolder(IDataWriter<TWriter> writer);
}
