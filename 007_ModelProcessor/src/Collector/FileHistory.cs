/*
 * Keeps an observable list of batch file entry view models together with running totals of all,
 * succeeded, failed and finished files. The constructor's handlers recount the totals whenever the
 * list or one of its entries changes. Once AttachDataModel is called, the list is seeded from a
 * batch file list data model, and every later change to it is replayed onto that model's Files
 * list. The two lists must therefore stay index-aligned, so that inserts, removals and moves land
 * on the matching entries.
 */
using System.Collections.Specialized;
using System.Linq;

using LogTree;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Collector;

public class FileHistory : ModelBase
{
    public FileHistory()
    {
        _files = [];

        // Counts are recomputed in full on every change. Warning counts as succeeded, so three
        // files with Ok, Warning and Error give 2 succeeded, 1 failed and 3 finished.
        _files.CollectionChanged += (s, a) =>
        {
            TotalFiles = _files.Count;
            SucceededFiles = _files.Select(f => f.Status).Count(b => b == NodeStatus.Ok || b == NodeStatus.Warning);
            FailedFiles = _files.Select(f => f.Status).Count(c => c == NodeStatus.Error);
        };

        // The item-level event repeats the same recount, so the totals also follow changes
        // reported for entries already in the list.
        _files.CollectionItemChanged += (s, e) =>
        {
            TotalFiles = _files.Count;
            SucceededFiles = _files.Select(f => f.Status).Count(a => a == NodeStatus.Ok || a == NodeStatus.Warning);
            FailedFiles = _files.Select(f => f.Status).Count(b => b == NodeStatus.Error);
        };
    }

    private void FilesDataModel_NotifyCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // With no model attached, the change is left unmirrored.
        if(ListDataModel != null)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // New entries go in at the same positions in the model, each as its view
                    // model's DataModel.
                    for (int i = 0; i < e.NewItems?.Count; i++)
                        ListDataModel.Files.Insert(i + e.NewStartingIndex, ((MPZBatchFileListEntryVM)e.NewItems[i]!).DataModel);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    for (int i = 0; i < e.OldItems?.Count; i++)
                        ListDataModel.Files.RemoveAt(i + e.OldStartingIndex);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    // Only a single item replaced in place is supported, and any other shape
                    // throws NotSupportedException.
                    if (e.OldItems?.Count != 1 || e.NewItems?.Count != 1 || e.OldStartingIndex != e.NewStartingIndex)
                        throw new NotSupportedException();
                    ListDataModel.Files[e.NewStartingIndex] = ((MPZBatchFileListEntryVM)e.NewItems[0]!).DataModel;
                    break;

                case NotifyCollectionChangedAction.Move:
                    if (e.OldItems.Count != e.NewItems.Count)
                        throw new NotSupportedException();
                    // Moving toward the front, the slots before the old range don't shift, so each
                    // item is taken from its old slot and inserted at the matching new slot. For
                    // example, two items moving from 5 to 1 go from 5 to 1 and from 6 to 2.
                    if (e.OldStartingIndex > e.NewStartingIndex)
                    {
                        for (int i = 0; i < e.OldItems.Count; i++)
                        {
                            var tempItem = ListDataModel.Files[i + e.OldStartingIndex];
                            ListDataModel.Files.RemoveAt(i + e.OldStartingIndex);
                            ListDataModel.Files.Insert(i + e.NewStartingIndex, tempItem);
                        }
                    }
                    else if (e.OldStartingIndex != e.NewStartingIndex) // Old < new (if old == new do nothing)
                    {
                        for (int i = 0; i < e.OldItems.Count; i++)
                        {
                            var tempItem = ListDataModel.Files[e.OldStartingIndex];
                            ListDataModel.Files.RemoveAt(e.OldStartingIndex);
                            // Moving toward the back: removing first shifts the later slots down,
                            // so each item is taken from the old start and inserted at the last
                            // slot of the new range. For example, two items moving from 1 to 5
                            // are each inserted at 5 + (2 - 1) = 6.
                            ListDataModel.Files.Insert(e.NewStartingIndex + (e.OldItems.Count - 1), tempItem);
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Reset:
                    // A reset is rebuilt from the whole view-model list rather than from the event
                    // arguments.
                    ListDataModel.Files.Clear();
                    foreach (var file in Files)
                        ListDataModel.Files.Add(file.DataModel);
                    break;
            }
        }
    }

    private IBatchFileListDM? ListDataModel { get; set; }

    public void AttachDataModel(IBatchFileListDM dataModel)
    {
        // The model is set and the list seeded before the mirroring handler is subscribed, so the
        // seeding AddRange is not written back into the same model list it was read from.
        ListDataModel = dataModel;
        _files.AddRange(dataModel.Files.Select(f => new MPZBatchFileListEntryVM(f)));
        _files.CollectionChanged += FilesDataModel_NotifyCollectionChanged;
    }

    public MPZBatchFileListEntryVM? CurrentSelectedBatchEntry
    {
        get => _currentSelectedBatchEntry;
        set => SetProperty(ref _currentSelectedBatchEntry, value);
    }

    public ObservableItemsCollection<MPZBatchFileListEntryVM> Files => _files;

    public int TotalFiles
    {
        get => _totalFiles;
        private set => SetProperty(ref _totalFiles, value);
    }

    public int SucceededFiles
    {
        get => _succeededFiles;
        private set
        {
            SetProperty(ref _succeededFiles, value);
            // Either setter recomputes Finished from both counts. During a recount Succeeded is
            // set first, so Finished briefly holds the new succeeded count plus the old failed
            // count until FailedFiles is set.
            FinishedFiles = SucceededFiles + FailedFiles;
        }
    }

    public int FailedFiles
    {
        get => _failedFiles;
        private set
        {
            SetProperty(ref _failedFiles, value);
            FinishedFiles = SucceededFiles + FailedFiles;
        }
    }

    public int FinishedFiles
    {
        get => _finishedFiles;
        private set => SetProperty(ref _finishedFiles, value);
    }

    public LoadingStatus LoadState
    {
        get => _loadState;
        set => SetProperty(ref _loadState, value);
    }
    private MPZBatchFileListEntryVM? _currentSelectedBatchEntry;
    private int _totalFiles;
    private int _succeededFiles;
    private int _failedFiles;
    private int _finishedFiles;
    private readonly ObservableItemsCollection<MPZBatchFileListEntryVM> _files;
    private LoadingStatus _loadState;
}
