/*
 * Abstract root of file format data models: each format supplies its extension and implements
 * copy-in (CloneFrom) and Clone, with ICloneable routed to the typed Clone.
 */
using ModelProcessorControls.DataClasses;
using System;

namespace ModelProcessor.CommonSource.AbsFileFormats
{
    public abstract class AbsFileFormatDM : IDeepCopyable<AbsFileFormatDM>, ICloneable
    {
        public abstract string Extension { get; }
        public abstract void CloneFrom(object instance);

        public abstract AbsFileFormatDM Clone();

        object ICloneable.Clone()
        {
            return Clone();
        }

        public override string? ToString()
        {
            // For an extension of "csv" this returns "File Format CSV".
            return "File Format " + Extension.ToUpperInvariant();
        }
    }
}
