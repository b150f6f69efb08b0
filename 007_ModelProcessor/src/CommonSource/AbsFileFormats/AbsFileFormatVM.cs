/*
 * Abstract view model wrapping a file format data model; it derives the file picker pattern from
 * the model's extension and leaves the translation keys to subclasses.
 */
using System;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.Translator;

namespace ModelProcessor.CommonSource.AbsFileFormats
{
    public abstract class AbsFileFormatVM : ModelBase
    {
        private readonly AbsFileFormatDM dm;

        public string Extension { get { return dm.Extension; } }
        /// <summary>
        /// An extension of "csv" gives "*.csv"; upper-case extensions are lowered first.
        /// </summary>
        public string FilePickerFormatExtension { get { return "*." + Extension.ToLowerInvariant(); } }

        public abstract string FilePickerFormatNameKey { get; }
        public abstract string FormatNameKey { get; }
        /// <summary>
        /// Virtual so subclasses can return the same model under a narrower type.
        /// </summary>
        public virtual AbsFileFormatDM DataModel { get { return dm; } }

        protected AbsFileFormatVM(AbsFileFormatDM dm)
        {
            this.dm = dm;
        }

        public string DarkIconKey => "ReportDefinitionImg";
    }
}
