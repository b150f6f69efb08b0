/*
 * Data model for an SQLite report file format. It adds no fields of its own, so equality and
 * copying defer to the base class. Clone creates an empty instance and fills it through CloneFrom.
 */
using System;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.AbsFileFormats;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ReportDefinitionTask.FileFormats
{
    /// <summary>
    /// SQLite fájl definíciója
    /// </summary>
    [GTXmlType("SQLiteFileFormat")]
    public sealed class SQLiteFileFormatDM : AbsSQLiteFileFormatDM, IEquatable<SQLiteFileFormatDM>, IDeepCopyable<SQLiteFileFormatDM>, ICloneable
    {
        #region IEquatable<DataModel> Members

        /// <summary>
        /// Reference checks short-circuit before the base comparison runs.
        /// </summary>
        public bool Equals(SQLiteFileFormatDM? other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return base.Equals(other);
        }

        #endregion

        #region Object Members

        /// <summary>
        /// Only SQLiteFileFormatDM instances can be equal; null and any other type compare unequal.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is SQLiteFileFormatDM other && Equals(other);
        }

        object ICloneable.Clone() => Clone();

        #endregion

        #region IDeepCopyable<DataModel> Members

        /// <summary>
        /// A non-null instance of another type makes the cast throw InvalidCastException.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            var src = (SQLiteFileFormatDM)instance;
            base.CloneFrom(src);
        }

        public override SQLiteFileFormatDM Clone()
        {
            var res = new SQLiteFileFormatDM();
            res.CloneFrom(this);
            return res;
        }

        #endregion

        /// <summary>
        /// Falls back to an empty string when the base returns null.
        /// </summary>
        public override string ToString() => base.ToString() ?? "";
    }
}
