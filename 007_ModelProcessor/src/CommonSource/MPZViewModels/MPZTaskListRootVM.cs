/*
 * View model for the root of one task list, wrapping an MPZTaskListRootDM and exposing its head,
 * body, foot and resources sections as fixed children. The constructor converts each section's
 * data model to a view model through the task manager, parents it here and forwards its undo/redo
 * entries upward; it also builds the Markdown description document, follows theme changes and
 * makes sure a ribbon exists. Edits to the description document are written back to the data
 * model. Load-state changes of FileHistory select its first entry on the dispatcher, and path
 * strings are routed to the section named by their first letter.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.Messaging;
using GongSolutions.Wpf.DragDrop;
using GTViewModelPalette.Attributes;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ModelProcessor.Collector;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.Tasks;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.License;
using ModelProcessor.Messages.Default;
using ModelProcessor.Settings.MPZSettingsPages;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Themes.SyntaxHighlighting;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.CommonSource.MPZViewModels
{
    [ActionListSettingsView(typeof(MPZTaskListRootSettingsPage))]
    [MPZSettingsView(typeof(MPZTaskListInfoPage))]
    [HideFromPalette]
    public class MPZTaskListRootVM: AbsMPZNodeVM
    {
        #region private fields

        /// <summary>
        /// Set only through the init accessor, which also hooks the document's UpdateFinished event
        /// so edits reach the data model.
        /// </summary>
        private readonly TextDocument _taskListDescriptionDocument;
        private MPZBatchFileListEntryVM _currentSelectedFileNode;
        public FileHistory FileHistory { get; } = new();
        /// <summary>
        /// Starts as an entry around an empty data model and is replaced through ImmediateRunFile
        /// without creating an undo entry.
        /// </summary>
        private MPZBatchFileListEntryVM _immediateRunFile = new(new MPZBatchFileListEntryDM());
        
        #endregion
        
        #region Constructor

        internal MPZTaskListRootVM(MPZTaskListRootDM dm): base(dm)
        {
            ITaskManager taskManager = TaskManager.GetInstance();
            
            
            // Each cast expects the task manager to map a section data model to the matching
            // section view model; any other mapping throws InvalidCastException.
            _taskHead = (TaskHeadVM)taskManager.DataModelToViewModel(dm.Head);
            _taskBody = (TaskBodyVM)taskManager.DataModelToViewModel(dm.Body);
            _taskFoot = (TaskFootVM)taskManager.DataModelToViewModel(dm.Foot);
            _taskResources = (TaskResourcesVM)taskManager.DataModelToViewModel(dm.Resources);
            
            // Each section is parented to this root, and its undo/redo entries are re-raised from
            // here through OnUndoRedoEntryCreated.
            _taskHead.Parent = this;
            _taskHead.UndoRedoEntryCreated += OnUndoRedoEntryCreated;
            
            _taskBody.Parent = this;
            _taskBody.UndoRedoEntryCreated += OnUndoRedoEntryCreated;
            
            _taskFoot.Parent = this;
            _taskFoot.UndoRedoEntryCreated += OnUndoRedoEntryCreated;
            
            _taskResources.Parent = this;
            _taskResources.UndoRedoEntryCreated += OnUndoRedoEntryCreated;

            
            // Assigned before the description document is created, since that document's change
            // handler writes to DataModel.
            _dm = dm;
            FileHistory.PropertyChanged += OnFileHistoryPropertyChanged;
            TaskListDescriptionDocument = new TextDocument(dm.Description);
            SyntaxHighlightingDefinition = HighlightingManager.Instance.GetDefinition("MarkDownWithFontSize");
            // The messenger holds this recipient weakly; the handler is also called once right
            // away so the highlighting matches the current theme from the start.
            WeakReferenceMessenger.Default.Register<GTThemeChangedMessage>(this, HandleThemeChanged);
            HandleThemeChanged(this, new GTThemeChangedMessage());

            // A list without a ribbon gets an empty MPZRibbonDM, so the ribbon view model is never
            // built from null.
            _dm.Ribbon ??= new MPZRibbonDM();
            _ribbon = new MPZRibbonVM(dm.Ribbon);
            _ribbon.AttachTaskListContext(this);
            
        }

        private void HandleThemeChanged(object recipient, GTThemeChangedMessage message)
        {
            ThemeChangedHandlers.MarkdownThemeChangedHandler(SyntaxHighlightingDefinition);
        }

        #endregion
        
        public TextDocument TaskListDescriptionDocument
        {
            get => _taskListDescriptionDocument;
            init
            {
                _taskListDescriptionDocument = value;
                // Pushes the text to the data model each time a document update finishes.
                _taskListDescriptionDocument.UpdateFinished += TaskListDescriptionDocumentOnTextChanged;
            }
        }

        private void TaskListDescriptionDocumentOnTextChanged(object? sender, EventArgs e)
        {
            // Passes the current Description as the old value and the document text as the new
            // one, under the Description property name.
            SetDmProperty(
                val => DataModel.Description = val,
                Description,
                _taskListDescriptionDocument.Text,
                nameof(Description));
        }

        /// <summary>
        /// This is always initialized with the "MarkDownWithFontSize" highlighting definition.
        /// It is used to highlight the description.
        /// </summary>
        public IHighlightingDefinition SyntaxHighlightingDefinition { get; }

        /// <summary>
        /// Handles the property changed events of the FileHistory to catch different events.
        /// </summary>
        /// <param name="sender">The sender of the property change event.</param>
        /// <param name="e">Arguments for the property change event that may contain the name of the property that changed.</param>
        private void OnFileHistoryPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Selects the first entry when the load state of the FileHistory changes
            if (e.PropertyName is null or nameof(FileHistory.LoadState))
            {
                // Reached for LoadState changes and for a null property name, which signals that
                // any property may have changed; bindings on FileHistory are refreshed before the
                // deferred selection.
                OnPropertyChanged(nameof(FileHistory));
                // The BeginInvoke is used to not set this property while the expander that shows this property is also being updated...
                Application.Current?.Dispatcher.BeginInvoke(() =>
                {
                    // Checked inside the deferred callback because the list may change before it
                    // runs; an empty list selects nothing.
                    if (FileHistory.Files.Count > 0)
                    {
                        FileHistory.Files[0].IsSelected = true;
                        CurrentSelectedFileNode = FileHistory.Files[0];
                    }
                }, DispatcherPriority.Background);
                
            }
            else if (e.PropertyName.Equals(nameof(FileHistory.FailedFiles)))
            {
                // PropertyName cannot be null here, because the null case is taken by the first
                // branch.
                OnPropertyChanged(nameof(FileHistory));
            }
        }

        /// <summary>
        /// Returns the single placeholder entry, one with an empty FullFileName, when the history
        /// holds exactly that; otherwise clears the history and adds a fresh selected placeholder.
        /// For example, a history of three loaded files is discarded and one empty entry is
        /// returned.
        /// </summary>
        public MPZBatchFileListEntryVM CurrentModel()
        {
            if (FileHistory.Files is { Count: 1 } && FileHistory.Files[0] is { FullFileName: "" } fileModel)
            {
                return fileModel;
            }
            else
            {
                FileHistory.Files.Clear();
                FileHistory.Files.Add(new MPZBatchFileListEntryVM(new MPZBatchFileListEntryDM()) { IsSelected = true});
                CurrentSelectedFileNode = FileHistory.Files[0];
                // Selecting the log tree and marking loading Finished waits for idle priority, so
                // it runs after pending UI work for the new entry.
                Application.Current?.Dispatcher.BeginInvoke(() =>
                {
                    FileHistory.Files[0].SelectedLogNode = FileHistory.Files[0].LogTree;
                    FileHistory.Files[0].LogTree.IsSelected = true;
                    FileHistory.LoadState = LoadingStatus.Finished;
                }, DispatcherPriority.ApplicationIdle);
                return FileHistory.Files[0];
            }
        }

        public MPZBatchFileListEntryVM ImmediateRunFile
        {
            get => _immediateRunFile;
            set => SetPropertyWithoutUndoEntry(ref _immediateRunFile, value);
        }


        /// <summary>
        /// Resolves a path into an <see cref="AbsTaskNodeVM"/> instance, locating the corresponding node within the task
        /// structure.
        /// </summary>
        /// <param name="path">
        /// A string representing the location of the <see cref="AbsTaskNodeVM"/>, indicating whether it belongs to
        /// the head, body, foot, or resources of a task. The first character of this string determines the root:
        /// "H" for head, "B" for body, "F" for foot, and "R" for resources.
        /// </param>
        /// <returns>
        /// The corresponding <see cref="AbsTaskNodeVM"/> instance if it can be resolved; otherwise, null if the path
        /// is invalid or the corresponding location does not exist.
        /// </returns>
        public AbsTaskNodeVM? ResolvePath(string? path)
        {
            // Null or empty paths resolve to nothing. The prefix is matched case-insensitively and
            // the whole path, prefix included, is handed to the section, e.g. "b..." or "B..."
            // goes to TaskBody.ResolvePath while "x..." returns null.
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            return path.Substring(0, 1).ToLowerInvariant() switch
            {
                "h" => TaskHead.ResolvePath(path),
                "b" => TaskBody.ResolvePath(path),
                "f" => TaskFoot.ResolvePath(path),
                "r" => TaskResources.ResolvePath(path),
                _ => null,
            };
        }

        /// <summary>
        /// Get or set the currently selected file tab
        /// </summary>
        public MPZBatchFileListEntryVM CurrentSelectedFileNode
        {
            get => _currentSelectedFileNode;
            set => SetPropertyWithoutUndoEntry(ref _currentSelectedFileNode, value);
        }

        /// <summary>
        /// A new collection is built on every read, so adding to or removing from the returned
        /// collection leaves the sections unchanged.
        /// </summary>
        public override ObservableCollection<TreeViewItemVM> Children => new()
        {
            TaskHead, TaskBody, TaskFoot, TaskResources,
        };

        /// <summary>
        /// All four sections add their counts into the same counter.
        /// </summary>
        public void CountLicensedTasks(LicenseCheckCounter counter)
        {
            TaskHead.CountLicensedTasks(counter);
            TaskBody.CountLicensedTasks(counter);
            TaskFoot.CountLicensedTasks(counter);
            TaskResources.CountLicensedTasks(counter);
        }

        /// <inheritdoc />
        public override sealed string DisplayFileName
        {
            get => FileName;
            set => FileName = value;
        }

        /// <inheritdoc />
        public override sealed MPZTaskListRootVM TaskList => this;


        #region MVVM Properties -----

        public string RelativePath => _dm.RelativePath;

        public TaskHeadVM TaskHead => _taskHead;
        private readonly TaskHeadVM _taskHead;

        public TaskBodyVM TaskBody => _taskBody;
        private readonly TaskBodyVM _taskBody;

        public TaskFootVM TaskFoot => _taskFoot;
        private readonly TaskFootVM _taskFoot;

        public TaskResourcesVM TaskResources => _taskResources;
        private readonly TaskResourcesVM _taskResources;

        /// <inheritdoc />
        public override string DefaultTitleKey => "Task_Screen_TaskList";

        /// <inheritdoc />
        public sealed override string Description
        {
            get => _dm.Description;
            set => SetDmProperty(
                val => _dm.Description = val,
                _dm.Description,
                value,
                "Description");
        }


        private MPZRibbonVM _ribbon;
        public MPZRibbonVM Ribbon
        {
            get => _ribbon;
            set 
            {
                // The data model's ribbon is updated only when SetProperty reports a changed
                // value.
                if (SetProperty(ref _ribbon, value))
                {
                    DataModel.Ribbon = value.DataModel;
                }
            }
        }

        #endregion MVVM Properties -----

        #region Data Model -----

        /// <inheritdoc />
        public sealed override MPZTaskListRootDM DataModel => _dm;
        private readonly MPZTaskListRootDM _dm;

        /// <inheritdoc />
        public sealed override bool IsMpzModelLeaf => _dm.IsLeaf;

        /// <inheritdoc />
        public sealed override bool IsMpzFolder => !_dm.IsLeaf;

        #endregion Data Model -----


        /// <summary>
        /// Re-raises section undo entries from this node, so listeners on the root see them.
        /// </summary>
        protected internal sealed override void OnUndoRedoEntryCreated(object? sender, UndoRedoEntryCreatedEventArgs args)
        {
            RaiseUndoRedoEntryCreated(args);
        }

        /// <summary>
        /// Drops and drag feedback on a task list are handed to its parent when that is a task-list
        /// folder; otherwise the drag is ignored.
        /// </summary>
        public override void DragOver(IDropInfo dropInfo)
        {
            if (Parent is MPZTaskListSubfolderVM mpzFolder)
            {
                mpzFolder.DragOver(dropInfo);
            }
        }

        public override void Drop(IDropInfo dropInfo)
        {
            if (Parent is MPZTaskListSubfolderVM mpzFolder)
            {
                mpzFolder.Drop(dropInfo);
            }
        }

        /// <summary>
        /// Exports only when manager is a DataManager; any other manager or null writes nothing.
        /// </summary>
        public override void CopyToClipboard(IDataWriter<System.Xml.XmlWriter> writer, string path, IPathManager? manager = null,
            IDataManagerConnection? managerConnection = null)
        {
            (manager as DataManager)?.ExportTaskList(writer, path, DataModel);
        }
        
    }
}
