/*
 * Abstract SQLite format view model exposing the table name for binding and supplying the SQLite
 * translation keys.
 */
namespace ModelProcessor.CommonSource.AbsFileFormats
{
    public abstract class AbsSQLiteFileFormatVM : AbsFileFormatVM
    {
        public override string FilePickerFormatNameKey => "FileFormats_SQLite_FilePicker_FormatName";
        public override string FormatNameKey => "FileFormats_SQLite_Title";

        private readonly AbsSQLiteFileFormatDM dm;

        protected AbsSQLiteFileFormatVM(AbsSQLiteFileFormatDM dm) : base(dm)
        {
            this.dm = dm;
        }

        /// <summary>
        /// Same instance the base holds, exposed under the SQLite type.
        /// </summary>
        public override AbsSQLiteFileFormatDM DataModel => dm;

        public string TableName
        {
            get
            {
                return dm.TableName;
            }
            set
            {
                // Writes the table name into the model, passing the current name as the old value.
                SetDmProperty(val => dm.TableName = val, TableName, value);
            }
        }
    }
}
