/*
 * Abstract view model for CSV formats that exposes the line break, character set and separator of
 * its data model for binding. Reads go straight to the model, and writes go through SetDmProperty
 * with the current and new value. It also supplies the translation keys used for the CSV title and
 * file picker entry.
 */
using ModelProcessor.CommonSource.AbsFileFormats.ImportFormats;

namespace ModelProcessor.CommonSource.AbsFileFormats
{
    public abstract class AbsCSVFileFormatVM : AbsFileFormatVM
    {
        public override string FilePickerFormatNameKey => "FileFormats_CSV_FilePicker_FormatName";
        public override string FormatNameKey => "FileFormats_CSV_Title";

        /// <summary>
        /// Every property below reads the CSV settings through this field.
        /// </summary>
        private readonly AbsCSVFileFormatDM dm;

        /// <summary>
        /// The same object is passed to the base, so both constructors keep a reference to one
        /// model.
        /// </summary>
        protected AbsCSVFileFormatVM(AbsCSVFileFormatDM dm) : base(dm)
        {
            this.dm = dm;
        }

        /// <summary>
        /// Returns the typed field, which is the same instance the base class stores, so callers
        /// get the CSV model without a cast.
        /// </summary>
        public override AbsCSVFileFormatDM DataModel => dm;
        public LineBreak LineBreak
        {
            get
            {
                return dm.LineBreak;
            }
            set
            {
                // The lambda is the only place that writes the model, and the getter supplies the
                // old value for comparison.
                SetDmProperty(val => dm.LineBreak = val, this.LineBreak, value);
            }
        }

        public CharSet CharSet
        {
            get
            {
                return dm.CharSet;
            }
            set
            {
                SetDmProperty(val => dm.CharSet = val, this.CharSet, value);
            }
        }

        public SeparatorChar SeparatorChar
        {
            get
            {
                return dm.SeparatorChar;
            }
            set
            {
                SetDmProperty(val => dm.SeparatorChar = val, this.SeparatorChar, value);
            }
        }
    }
}
