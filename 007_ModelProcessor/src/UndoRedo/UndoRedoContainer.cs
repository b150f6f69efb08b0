using System;
using System.Collections.Generic;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Exceptions;
using ModelProcessor.Tasks;

namespace ModelProcessor.UndoRedo
{
    /// <summary>
    /// This class constains two stacks, one for undoing and one for redoing.
    /// </summary>
    public class UndoRedoContainer : ModelBase
    {
        /// <summary>
        /// Undo entries are popped from here and pushed to the redo stack; a successful redo moves
        /// them back.
        /// </summary>
        private readonly Stack<IUndoRedoEntry> _undoStack;
        private readonly Stack<IUndoRedoEntry> _redoStack;
        private readonly Stack<IUndoRedoEntry> _dropStack;
        
        // This is a solution to avoid plenty of selection changed entries added to the stack.
        private int _countSeletionChangedUndo;
        
        /// <summary>
        /// True while an undo or redo runs, so that property changes raised by replaying an entry
        /// are not recorded as new entries.
        /// </summary>
        private bool _isUndoRedoActive;
        private bool _isUndoEnable;
        private bool _isRedoEnable;
        
        private readonly object _lock = new();

        /// <summary>
        /// Constructor.
        /// </summary>
        internal UndoRedoContainer(string name = "Container")
        {
            _undoStack = new Stack<IUndoRedoEntry>();
            _redoStack = new Stack<IUndoRedoEntry>();
            _dropStack = new Stack<IUndoRedoEntry>();
            Name = name;
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; }
        
        public bool ShouldBeUndoEntryIgnored { get; set; }
        
        /// <summary>
        /// Add an entry, with a undo task and an redo task.
        /// </summary>
        /// <param name="entry">entry</param>
        /// <exception cref="ArgumentException">Entry null.</exception>
        internal void AddUndoEntry(IUndoRedoEntry entry)
        {
            if (entry == null)
                throw new ArgumentNullException("entry", "Parameter cannot be null.");

            // Entries of type ADD_OR_REMOVED are never recorded, and nothing is recorded while an
            // undo or redo is replaying.
            if (_isUndoRedoActive || entry.UndoRedoType == UndoType.ADD_OR_REMOVED)
                return;

            if (ShouldBeUndoEntryIgnored)
                return
                ;
            switch (entry.UndoRedoType)
            {
                // An add or delete that directly follows a selection change replaces that
                // selection entry, but only once the stack holds more than two entries.
                case UndoType.TREE_UNDO_COMMAND
                    when entry is AddNodeUndoCommand && _undoStack.Count > 2 && _undoStack.Peek() is SelectionChangedUndoCommand:
                    _undoStack.Pop();
                    break;
                case UndoType.TREE_UNDO_COMMAND
                    when entry is DeleteNodeUndoCommand && _undoStack.Count > 2 && _undoStack.Peek() is SelectionChangedUndoCommand:
                    _undoStack.Pop();
                    break;
            }

            _undoStack.TryPeek(out IUndoRedoEntry peekEntry);

            // After an add, the first selection change is swallowed and only the second is
            // recorded; the counter then resets, so the pattern repeats for the next add.
            if (peekEntry is AddNodeUndoCommand)
            {
                switch (entry)
                {
                    case SelectionChangedUndoCommand when _countSeletionChangedUndo == 0:
                        _countSeletionChangedUndo = 1;
                        return;
                    case SelectionChangedUndoCommand when _countSeletionChangedUndo > 0:
                        _countSeletionChangedUndo = 0;
                        break;
                }
            }

            _undoStack.Push(entry);

            if (!IsUndoStackEmpty())
                IsUndoEnable = true;

            // Any new entry invalidates the redo history, as is usual for linear undo.
            if (!IsRedoStackEmpty())
            {
                _redoStack.Clear();
                IsRedoEnable = false;
            }

            // No program event needed for selction changed event.
            if (entry is not SelectionChangedUndoCommand)
                OnUndoEntryAdded();
        }

        protected virtual void OnUndoEntryAdded()
        {
            UndoEntryAdded?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler UndoEntryAdded;

        /// <summary>
        /// Number of undo entries in the container.
        /// </summary>
        /// <returns></returns>
        internal int SizeOfUndoEntries()
        {
            return _undoStack.Count;
        }

        /// <summary>
        /// Number of redo entries in the container.
        /// </summary>
        /// <returns></returns>
        internal int SizeOfRedoEntries()
        {
            return _redoStack.Count;
        }

        /// <summary>
        /// Is the undo stack empty?
        /// </summary>
        /// <returns></returns>
        internal bool IsUndoStackEmpty()
        {
            return _undoStack.Count <= 0;
        }

        /// <summary>
        /// Clear the undo stack.
        /// </summary>
        internal void ClearUndoStack()
        {
            // Disables the undo button together with the stack; ClearContainer also disables redo.
            _undoStack.Clear();
            IsUndoEnable = false;
        }

        /// <summary>
        /// Clear the whole container, both undo and redo stacks.
        /// </summary>
        internal void ClearContainer()
        {
            _undoStack.Clear();
            _redoStack.Clear();
            IsUndoEnable = false;
            IsRedoEnable = false;
        }

        /// <summary>
        /// Is the redo stack empty?
        /// </summary>
        /// <returns></returns>
        internal bool IsRedoStackEmpty()
        {
            return _redoStack.Count <= 0;
        }

        /// <summary>
        /// Is the undo/redo task active?
        /// </summary>
        internal bool IsUndoRedoActive => _isUndoRedoActive;

        /// <summary>
        /// Perform an undo.
        /// </summary>
        internal void Undo()
        {
            // Callers must check IsUndoEnable or the stack size first; an empty stack throws
            // rather than doing nothing.
            if (_undoStack.Count == 0)
                throw new UndoOutOfRangeException();

            try
            {
                // Set before any action runs so that changes raised by the replay are ignored by
                // AddUndoEntry.
                _isUndoRedoActive = true;

                IUndoRedoEntry entry = _undoStack.Pop();


                switch (entry.UndoRedoType)
                {
                    // Bundle members are replayed in array order, each using its own action.
                    case UndoType.BUNDLE:
                        UndoRedoEntry[] bundleEntries = (entry as UndoRedoBundleEntry)?.UndoRedoEntries;
                        if (bundleEntries != null)
                        {
                            foreach (UndoRedoEntry undoEntry in bundleEntries)
                            {
                                undoEntry.UndoRedoAction?.Invoke();
                            }
                        }
                        break;

                    case UndoType.TREE_UNDO_COMMAND:
                        ((TreeUndoRedoCommand<TreeViewItemVM>)entry).Undo();
                        break;

                    case UndoType.MODEL_UNDO_COMMAND:
                        ((ModelUndoCommand<ModelBase>)entry).Undo();
                        break;

                    default:
                        (entry as UndoRedoEntry)?.UndoRedoAction?.Invoke();
                        break;
                }

                // Only reached when the undo action did not throw; a failed entry is dropped from
                // both stacks.
                _redoStack.Push(entry);
            }
            catch
            {
                // ignored - this is a safety catch.
                // Example: The user tries to undo some changes on an item which has been deleted be the user.
            }
            finally
            {
                // Runs even after a failure so the active flag is always cleared and the enable
                // flags match the stacks.
                UpdateUndoState();
            }
        }
        private void UpdateUndoState()
        {
            if (!IsRedoStackEmpty())
                IsRedoEnable = true;

            if (IsUndoStackEmpty())
                IsUndoEnable = false;

            _isUndoRedoActive = false;
        }

        /// <summary>
        /// Perform the redo.
        /// </summary>
        internal void Redo()
        {
            if (_redoStack.Count == 0)
                throw new UndoOutOfRangeException();

            try
            {
                _isUndoRedoActive = true;

                IUndoRedoEntry entry = _redoStack.Pop();

                // Bundle members are replayed in array order, each using its own action.
                switch (entry.UndoRedoType)
                {
                    case UndoType.BUNDLE:
                        UndoRedoEntry[] bundleEntries = (entry as UndoRedoBundleEntry)?.UndoRedoEntries;
                        if (bundleEntries != null)
                        {
                            foreach (UndoRedoEntry redoEntry in bundleEntries)
                            {
                                redoEntry.UndoRedoAction?.Invoke();
                            }
                        }
                        break;

                    case UndoType.TREE_UNDO_COMMAND:
                        ((TreeUndoRedoCommand<TreeViewItemVM>)entry).Redo();
                        break;

                    case UndoType.MODEL_UNDO_COMMAND:
                        ((ModelUndoCommand<ModelBase>)entry).Redo();
                        break;

                    default:
                        (entry as UndoRedoEntry)?.UndoRedoAction?.Invoke();
                        break;
                }
                
                // As in Undo, a throwing entry is lost rather than returned to a stack.
                _undoStack.Push(entry);
            }
            catch
            {
                // ignored - this is a safety catch.
                // Example: The user tries to undo some changes on an item which has been deleted be the user.
            }
            finally
            {
                UpdateRedoState();
            }
        }

        private void UpdateRedoState()
        {                       
            if (IsRedoStackEmpty())
                IsRedoEnable = false;

            if(!IsUndoStackEmpty())
                IsUndoEnable = true;
            
            _isUndoRedoActive = false;
        }

        /// <summary>
        /// Is there any entries in the undostack?
        /// </summary>
        public bool IsUndoEnable
        {
            get => _isUndoEnable;
            set
            {
                // Change notification fires only on a real transition, so bound commands are not
                // re-queried on every push.
                if (_isUndoEnable == value)
                    return;

                _isUndoEnable = value;
                OnPropertyChanged(nameof(this.IsUndoEnable));
            }
        }

        /// <summary>
        /// Is there any entries in the redostack?
        /// </summary>
        public bool IsRedoEnable
        {
            get => _isRedoEnable;
            set
            {
                if (value == _isRedoEnable) return;
             
                _isRedoEnable = value;
                OnPropertyChanged(nameof(this.IsRedoEnable));
            }
        }  
    }
}
