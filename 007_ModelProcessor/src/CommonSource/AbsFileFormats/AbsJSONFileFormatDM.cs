/*
 * Abstract base for JSON file formats, which carry no settings of their own: the extension is
 * fixed, CloneFrom copies nothing, and any two non-null JSON models compare equal.
 */
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;
using ModelProcessorControls.DataClasses;
using System;

namespace ModelProcessor.CommonSource.AbsFileFormats
{
    public abstract class AbsJSONFileFormatDM : AbsFileFormatDM, IDeepCopyable<AbsJSONFileFormatDM>, ICloneable
    {
        public abstract override AbsJSONFileFormatDM Clone();

        public override string Extension { get { return "json"; } }

        public bool Equals(AbsJSONFileFormatDM? other)
        {
            if (other == null) return false;
            // No fields to compare, so every non-null JSON model is considered equal.
            return true;
        }

        public override bool Equals(Object? obj)
        {
            return ReferenceEquals(this, obj) || obj is AbsJSONFileFormatDM other && Equals(other);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Empty because there are no JSON-specific settings to copy.
        /// </summary>
        public override void CloneFrom(object instance)
        {
        }

        public override string? ToString()
        {
            // Yields "File Format JSON JSON".
            return base.ToString() + " JSON";
        }
    }
}
