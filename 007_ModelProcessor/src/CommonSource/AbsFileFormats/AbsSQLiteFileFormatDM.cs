/*
 * Abstract base for SQLite file formats, whose only setting is the table name. CloneFrom copies
 * the name, equality compares it, and concrete subclasses implement Clone.
 */
using System;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.AbsFileFormats
{
    public abstract class AbsSQLiteFileFormatDM : AbsFileFormatDM, IDeepCopyable<AbsSQLiteFileFormatDM>, ICloneable
    {
        public abstract override AbsSQLiteFileFormatDM Clone();

        public override string Extension { get { return "sqlite"; } }

        [field: GTXmlField("TableName")]
        public string TableName { get; set; } = "";

        public bool Equals(AbsSQLiteFileFormatDM? other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // string.Equals(string) is ordinal, so table names differing only in case are not
            // equal.
            return TableName.Equals(other.TableName);
        }

        public override bool Equals(Object? obj)
        {
            return ReferenceEquals(this, obj) || obj is AbsSQLiteFileFormatDM other && Equals(other);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public override void CloneFrom(object instance)
        {
            // The cast throws InvalidCastException for a non-SQLite model.
            this.TableName = ((AbsSQLiteFileFormatDM)instance).TableName;
        }

        public override string? ToString()
        {
            // For table "Parts" this yields "File Format SQLITE SQLite from Parts".
            return base.ToString() + " SQLite from " + TableName;
        }
    }
}
