/*
 * A getter-only Files property exposing an observable collection of batch file list entries.
 */
using System.Collections.ObjectModel;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    public interface IBatchFileListDM
    {
        ObservableCollection<MPZBatchFileListEntryDM> Files { get; }
    }
}
