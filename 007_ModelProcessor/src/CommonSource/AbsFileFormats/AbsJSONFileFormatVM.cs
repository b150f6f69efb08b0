namespace ModelProcessor.CommonSource.AbsFileFormats
{
    /// <summary>
    /// Only supplies JSON translation keys and a typed DataModel.
    /// </summary>
    public abstract class AbsJSONFileFormatVM : AbsFileFormatVM
    {
        public override string FilePickerFormatNameKey => "FileFormats_JSON_FilePicker_FormatName";
        public override string FormatNameKey => "FileFormats_JSON_Title";

        /// <summary>
        /// Assigned by no constructor in this class, so DataModel returns null unless set.
        /// </summary>
        private readonly AbsJSONFileFormatDM dm;
        public override AbsJSONFileFormatDM DataModel => dm;
    }
}
