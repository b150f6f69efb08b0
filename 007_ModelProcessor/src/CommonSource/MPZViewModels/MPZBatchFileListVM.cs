using System.Xml;
using ModelProcessor.Collector;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Settings.MPZSettingsPages;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// A list of model files of a batch run, stored as a .csv file; Files stays in step with the
    /// data model's list.
    /// </summary>
    [MPZSettingsView(typeof(MPZBatchFileListSettingsPage))]
    public sealed class MPZBatchFileListVM : AbsMPZBatchItemVM
    {
        private readonly MPZBatchFileListDM _dm;

        public MPZBatchFileListVM(MPZBatchFileListDM dm) : base(dm)
        {
            _dm = dm;
            Files.AttachDataModel(dm);
        }

        public override MPZBatchFileListDM DataModel => _dm;

        public override string DefaultTitleKey => "Batch_Screen_BatchFileList";

        public FileHistory Files { get; } = new();

        /// <summary>
        /// Writes the list as a .csv file to path.
        /// </summary>
        public override void CopyToClipboard(IDataWriter<XmlWriter> writer, string path, IPathManager? manager = null,
            IDataManagerConnection? managerConnection = null)
        {
            writer.ExportBatchFileList(DataModel, path);
        }
    }
}
