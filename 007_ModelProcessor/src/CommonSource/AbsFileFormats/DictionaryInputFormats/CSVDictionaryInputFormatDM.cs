using System;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.AbsFileFormats.DictionaryInputFormats;

/// <summary>
/// A dictionary read from a CSV file, persisted as "DictionaryInputFormatCSV"; equality is the CSV
/// settings comparison only.
/// </summary>
[GTXmlType("DictionaryInputFormatCSV")]
public sealed class CSVDictionaryInputFormatDM : AbsCSVFileFormatDM, IDeepCopyable<CSVDictionaryInputFormatDM>, ICloneable, IEquatable<CSVDictionaryInputFormatDM>
{
    public override CSVDictionaryInputFormatDM Clone()
    {
        var clone = new CSVDictionaryInputFormatDM();
        clone.CloneFrom(this);
        return clone;
    }

    public bool Equals(CSVDictionaryInputFormatDM? other) => base.Equals(other);

    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is CSVDictionaryInputFormatDM other && Equals(other);

    public override string? ToString() => base.ToString() + " (Dictionary Input Format)";
}
