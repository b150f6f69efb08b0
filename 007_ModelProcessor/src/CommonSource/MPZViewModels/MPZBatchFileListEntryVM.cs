using System.ComponentModel;
using System.IO;
using LogTree;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.UI.Controls.Logging;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    /// <summary>
    /// One model file of a batch run with the log of its last run; the status follows the log.
    /// </summary>
    public class MPZBatchFileListEntryVM : ModelBase, ILogTreeOwner
    {
        private readonly MPZBatchFileListEntryDM _dm;
        private Log _logTree = new();
        private Node? _selectedLogNode;
        private bool _isSelected;

        public MPZBatchFileListEntryVM(MPZBatchFileListEntryDM dm)
        {
            _dm = dm;
            _logTree.PropertyChanged += OnLogTreePropertyChanged;
        }

        public MPZBatchFileListEntryDM DataModel => _dm;

        /// <summary>
        /// The path of the model file; empty for the model that is open in the CAD system.
        /// </summary>
        public string FullFileName
        {
            get => _dm.FileName;
            set => SetDmProperty(val => _dm.FileName = val, _dm.FileName, value);
        }

        /// <summary>
        /// The name of the model file, such as "a.prt" of "C:\models\a.prt".
        /// </summary>
        public string FileName => Path.GetFileName(FullFileName);

        /// <summary>
        /// The folder of the model file, such as "C:\models" of "C:\models\a.prt".
        /// </summary>
        public string FilePath => Path.GetDirectoryName(FullFileName) ?? "";

        public NodeStatus Status
        {
            get => _dm.Status;
            set => SetDmPropertyWithoutUndoEntry(val => _dm.Status = val, _dm.Status, value);
        }

        public Log LogTree
        {
            get => _logTree;
            private set
            {
                _logTree.PropertyChanged -= OnLogTreePropertyChanged;
                SetPropertyWithoutUndoEntry(ref _logTree, value);
                _logTree.PropertyChanged += OnLogTreePropertyChanged;
            }
        }

        /// <summary>
        /// The node of the log shown in detail.
        /// </summary>
        public Node? SelectedLogNode
        {
            get => _selectedLogNode;
            set => SetPropertyWithoutUndoEntry(ref _selectedLogNode, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetPropertyWithoutUndoEntry(ref _isSelected, value);
        }

        /// <summary>
        /// Replaces the log by one that passes its lines on elsewhere, such as to the console of a
        /// run without a window.
        /// </summary>
        public void FakeLogTree(Log log)
        {
            LogTree = log;
        }

        private void OnLogTreePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Node.Status))
            {
                Status = _logTree.Status;
            }
        }

        public override string ToString() => _dm.ToString();
    }
}
