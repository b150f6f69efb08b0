using System.Collections.ObjectModel;
using ModelProcessor.CommonSource.MPZViewModels;

namespace ModelProcessor.CommonSource.MPDialogs;

public interface IBatchDialog
{
    /// <summary>
    /// The only member: a dialog call that receives an observable collection of batch file list
    /// entry view models.
    /// </summary>
    void ImportFilesDialog(ObservableCollection<MPZBatchFileListEntryVM> files);
}
