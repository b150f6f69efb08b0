/*
 * Abstract base for CSV file format settings, holding the line break, character set and separator
 * that CSV formats share, each stored through a GTXmlField-tagged backing field. Concrete
 * subclasses implement Clone by creating an instance and calling CloneFrom, which copies all three
 * settings. Equality compares the same three settings, so the format identity is exactly those
 * values.
 */
using System;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.AbsFileFormats
{
    public abstract class AbsCSVFileFormatDM : AbsFileFormatDM, IDeepCopyable<AbsCSVFileFormatDM>, ICloneable
    {
        /// <summary>
        /// The abstract override narrows the return type to AbsCSVFileFormatDM, so callers holding
        /// this type get a CSV model back without casting.
        /// </summary>
        public abstract override AbsCSVFileFormatDM Clone();

        public override string Extension { get { return "csv"; } }

        [field: GTXmlField("LineBreak")]
        public LineBreak LineBreak { get; set; }

        [field: GTXmlField("CharSet")]
        public CharSet CharSet { get; set; } = CharSet.Iso88591;

        [field: GTXmlField("Separator")]
        public SeparatorChar SeparatorChar { get; set; } = SeparatorChar.Semicolon;

        public bool Equals(AbsCSVFileFormatDM? other)
        {
            if (other == null) return false;
            // Same instance short-circuits before the field comparison.
            if (ReferenceEquals(this, other)) return true;

            return
                LineBreak == other.LineBreak &&
                CharSet == other.CharSet &&
                SeparatorChar == other.SeparatorChar;
        }

        public override bool Equals(Object? obj)
        {
            // The type test accepts any AbsCSVFileFormatDM subclass, so two different CSV
            // subclasses with equal settings compare equal here.
            return ReferenceEquals(this, obj) || obj is AbsCSVFileFormatDM other && Equals(other);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public override void CloneFrom(object instance)
        {
            // The cast throws InvalidCastException if instance is not a CSV format model.
            var other = (AbsCSVFileFormatDM)instance;
            this.LineBreak = other.LineBreak;
            this.CharSet = other.CharSet;
            this.SeparatorChar = other.SeparatorChar;
        }

        public override string? ToString()
        {
            // With default settings this yields "File Format CSV CSV" followed by the LineBreak
            // name, Iso88591 and Semicolon.
            return $"{base.ToString()} CSV {LineBreak} {CharSet} {SeparatorChar}";
        }
    }
}
