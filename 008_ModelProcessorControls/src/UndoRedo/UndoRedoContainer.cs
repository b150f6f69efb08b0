using System;
using System.Collections.Generic;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.Exceptions;

namespace ModelProcessorControls.UndoRedo
{
    /// <summary>
    /// Class that maintains undo/redo stacks.
    /// </summary>
    public class UndoRedoContainer : ModelBase
    {
        /// <summary>
        /// raised if a new undo entry was added to this container
        /// </summary>
        public event EventHandler UndoEntryAdded;
        private readonly Stack<IUndoRedoEntry> _undoStack;
        private readonly Stack<IUndoRedoEntry> _redoStack;
        private bool _isUndoRedoActive;
        private bool _isUndoEnable;
        private bool _isRedoEnable;

        /// <summary>
        /// Creates a new UndoRedoContainer.
        /// </summary>
        public UndoRedoContainer(string name = "Container")
        {
            this._undoStack = new Stack<IUndoRedoEntry>();
            this._redoStack = new Stack<IUndoRedoEntry>();
            this.Name = name;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets or sets a value that indicates whether the undo entry should be ignored.
        /// </summary>
        public bool ShouldBeUndoEntryIgnored { get; set; }

        /// <summary>
        /// Adds an entry to the undo stack and clears the redo stack (if not running undo or redo operations).
        /// </summary>
        /// <param name="entry"><see cref="IUndoRedoEntry"/></param>
        /// <exception cref="ArgumentNullException">Thrown when the passed parameter is null.</exception>
        public void AddUndoEntry(IUndoRedoEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException(nameof(entry), "Parameter cannot be null.");
            }

            // Entries recorded while an undo or redo runs are dropped, so the actions replayed by
            // Undo and Redo never push themselves back onto the history. Add/remove entries are
            // never stored here.
            if (this._isUndoRedoActive || entry.UndoRedoType == UndoType.ADD_OR_REMOVED)
            {
                return;
            }

            // Lets a caller suppress recording for a stretch of changes without touching the
            // stacks.
            if (this.ShouldBeUndoEntryIgnored)
            {
                return;
            }

            // The peeked value is discarded; this call has no effect on the stack.
            this._undoStack.TryPeek(out _);

            this._undoStack.Push(entry);

            if (!this.IsUndoStackEmpty())
            {
                this.IsUndoEnable = true;
            }

            // A new user change invalidates the redo history, e.g. undo A, undo B, then edit C
            // leaves nothing to redo.
            if (!this.IsRedoStackEmpty())
            {
                // clear redo stack if anything is added to undo stack NOT from redo operation
                this._redoStack.Clear();
                this.IsRedoEnable = false;
            }

            // Raised only when the entry was actually pushed, never for ignored or dropped
            // entries.
            OnUndoEntryAdded();
        }

        protected virtual void OnUndoEntryAdded()
        {
            this.UndoEntryAdded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets the number of undo entries.
        /// </summary>
        /// <returns>The number of undo entries.</returns>
        public int SizeOfUndoEntries()
        {
            return this._undoStack.Count;
        }

        /// <summary>
        /// Gets the number of redo entries.
        /// </summary>
        /// <returns>The number of redo entries.</returns>
        public int SizeOfRedoEntries()
        {
            return this._redoStack.Count;
        }

        /// <summary>
        /// Returns whether the undo stack is empty.
        /// </summary>
        /// <returns>True when there are no more undo entries, false when there are undo entries.</returns>
        public bool IsUndoStackEmpty()
        {
            return this._undoStack.Count <= 0;
        }

        /// <summary>
        /// Clears the undo stack.
        /// </summary>
        public void ClearUndoStack()
        {
            // Disables the undo button together with the stack; ClearContainer also disables redo.
            this._undoStack.Clear();
            this.IsUndoEnable = false;
        }

        /// <summary>
        /// Clears the undo and redo stack.
        /// </summary>
        public void ClearContainer()
        {
            this._undoStack.Clear();
            this._redoStack.Clear();
            this.IsUndoEnable = false;
            this.IsRedoEnable = false;
        }
        /// <summary>
        /// Returns whether the redo stack is empty.
        /// </summary>
        /// <returns>True when there are no more redo entries, false when there are redo entries.</returns>
        public bool IsRedoStackEmpty()
        {
            return this._redoStack.Count <= 0;
        }

        /// <summary>
        /// Gets a value indicating whether whether an undo or redo entry is active.
        /// </summary>
        public bool IsUndoRedoActive
        {
            get { return this._isUndoRedoActive; }
        }

        /// <summary>
        /// Executes the lastly added undo entry (LIFO).
        /// </summary>
        /// <exception cref="UndoOutOfRangeException">Thrown when an undo is called on an empty undo stack.</exception>
        public void Undo()
        {
            // Callers are expected to check IsUndoStackEmpty or IsUndoEnable first; an empty stack
            // throws instead of doing nothing.
            if (this._undoStack.Count == 0)
            {
                throw new UndoOutOfRangeException();
            }

            try
            {
                // Set before any action runs so that property changes raised by the action are not
                // recorded as new undo entries by AddUndoEntry.
                this._isUndoRedoActive = true;
                IUndoRedoEntry lastUndoRedoEntry = this._undoStack.Pop();

                // A bundle runs each contained entry's action in array order; its own
                // UndoRedoAction is not invoked here.
                if (lastUndoRedoEntry.UndoRedoType == UndoType.BUNDLE)
                {
                    UndoRedoEntry[] entries = (lastUndoRedoEntry as UndoRedoBundleEntry)?.UndoRedoEntries;

                    if (entries != null)
                    {
                        foreach (UndoRedoEntry bundledEntry in entries)
                        {
                            bundledEntry.UndoRedoAction?.Invoke();
                        }
                    }
                }
                else
                {
                    (lastUndoRedoEntry as UndoRedoEntry)?.UndoRedoAction?.Invoke();
                }

                // Pushed only after the actions ran without throwing; if an action throws, the
                // entry has already been popped and is lost from both stacks.
                this._redoStack.Push(lastUndoRedoEntry);
            }
            catch
            {
                // we don't rethrow exception, because undo was executed;
            }
            finally
            {
                // Always clears the active flag, even after a failed action, so later edits are
                // recorded again.
                this.UpdateUndoState();
            }
        }

        private void UpdateUndoState()
        {
            if (!this.IsRedoStackEmpty())
            {
                this.IsRedoEnable = true;
            }

            if (this.IsUndoStackEmpty())
            {
                this.IsUndoEnable = false;
            }

            this._isUndoRedoActive = false;
        }

        /// <summary>
        /// Executes the lastly added redo entry (LIFO).
        /// </summary>
        /// <exception cref="UndoOutOfRangeException">Thrown when a redo is called on an empty redo stack.</exception>
        public void Redo()
        {
            if (this._redoStack.Count == 0)
            {
                throw new UndoOutOfRangeException();
            }

            try
            {
                this._isUndoRedoActive = true;
                // As in Undo, a bundle runs each contained entry's action in array order.
                IUndoRedoEntry lastUndoRedoEntry = this._redoStack.Pop();
                if (lastUndoRedoEntry.UndoRedoType == UndoType.BUNDLE)
                {
                    UndoRedoEntry[] entries = (lastUndoRedoEntry as UndoRedoBundleEntry)?.UndoRedoEntries;

                    if (entries != null)
                    {
                        foreach (UndoRedoEntry bundledEntry in entries)
                        {
                            bundledEntry.UndoRedoAction?.Invoke();
                        }
                    }
                }
                else
                {
                    (lastUndoRedoEntry as UndoRedoEntry)?.UndoRedoAction?.Invoke();
                }

                this._undoStack.Push(lastUndoRedoEntry);
            }
            catch
            {
                // we don't rethrow exception, because redo was executed;
            }
            finally
            {
                this.UpdateRedoState();
            }
        }

        private void UpdateRedoState()
        {
            if (this.IsRedoStackEmpty())
            {
                this.IsRedoEnable = false;
            }

            if (!this.IsUndoStackEmpty())
            {
                this.IsUndoEnable = true;
            }

            this._isUndoRedoActive = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the undo button is activated.
        /// </summary>
        public bool IsUndoEnable
        {
            get { return this._isUndoEnable; }
            set
            {
                // Raises PropertyChanged only on a real change, so repeated enabling does not
                // notify bindings again.
                if (this._isUndoEnable == value)
                {
                    return;
                }

                this._isUndoEnable = value;
                this.OnPropertyChanged("IsUndoEnable");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the redo button is activated.
        /// </summary>
        public bool IsRedoEnable
        {
            get { return this._isRedoEnable; }
            set
            {
                if (value == this._isRedoEnable)
                {
                    return;
                }

                this._isRedoEnable = value;
                this.OnPropertyChanged("IsRedoEnable");
            }
        }
    }
}
