/*
 * Abstract JSON format view model supplying the JSON translation keys and the model under its JSON
 * type.
 */
namespace ModelProcessor.CommonSource.AbsFileFormats
{
    public abstract class AbsJSONFileFormatVM : AbsFileFormatVM
    {
        public override string FilePickerFormatNameKey => "FileFormats_JSON_FilePicker_FormatName";
        public override string FormatNameKey => "FileFormats_JSON_Title";

        private readonly AbsJSONFileFormatDM dm;

        protected AbsJSONFileFormatVM(AbsJSONFileFormatDM dm) : base(dm)
        {
            this.dm = dm;
        }

        /// <summary>
        /// Same instance the base holds, exposed under the narrower type.
        /// </summary>
        public override AbsJSONFileFormatDM DataModel => dm;
    }
}
