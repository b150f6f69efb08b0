/*
 * Concrete CSV import format, serialized under the InputFormatCSV type name; it adds no settings
 * beyond the CSV base.
 */
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using System;

namespace ModelProcessor.CommonSource.AbsFileFormats.ImportFormats
{
    [GTXmlType("InputFormatCSV")]
    public sealed class CSVImportFormatDM : AbsCSVFileFormatDM, IDeepCopyable<CSVImportFormatDM>, ICloneable, IEquatable<CSVImportFormatDM>
    {
        /// <summary>
        /// New instance filled via the base CloneFrom, copying the three CSV settings.
        /// </summary>
        public override CSVImportFormatDM Clone()
        {
            var clone = new CSVImportFormatDM();
            clone.CloneFrom(this);
            return clone;
        }

        public bool Equals(CSVImportFormatDM? other)
        {
            // Calls the CSV base overload, which compares line break, character set and separator.
            return base.Equals(other);
        }

        public override bool Equals(Object? obj)
        {
            // Unlike the base override, only another CSVImportFormatDM can be equal here.
            return ReferenceEquals(this, obj) || obj is CSVImportFormatDM other && Equals(other);
        }

        public override string? ToString()
        {
            return base.ToString() + " (Import Format)";
        }
    }
}
