/*
 * Base for models that raise PropertyChanged and can record each change as an undo/redo entry. A
 * setter calls SetProperty or SetDmProperty. On a real change, these write the value and build an
 * entry whose action swaps the old and new values and writes one back through reflection. They
 * then hand the entry to UndoRedoEntryCreated subscribers and raise PropertyChanged. The
 * WithoutUndoEntry variants skip the entry.
 */
namespace ModelProcessorControls.DataClasses;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using UndoRedo;

public abstract class ModelBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    public void OnPropertyChanged([CallerMemberName] string propertyName = default)
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Entries whose IsHandled is already set are dropped here rather than passed to subscribers.
    /// </summary>
    public void RaiseUndoRedoEntryCreated(UndoRedoEntryCreatedEventArgs args)
    {
        if (!args.IsHandled)
        {
            this.UndoRedoEntryCreated?.Invoke(this, args);
        }
    }

    public event EventHandler<UndoRedoEntryCreatedEventArgs> UndoRedoEntryCreated;

    /// <summary>
    /// True once any handler is attached to UndoRedoEntryCreated.
    /// </summary>
    public bool IsUndoRedoSubscribed => this.UndoRedoEntryCreated is not null;

    /// <summary>
    /// Static, so writes on every instance of every derived type take the same lock.
    /// </summary>
    private static readonly object PropertyLock = new();

    protected bool SetProperty<T>(ref T currentValue, T newValue,
        [CallerMemberName] string propertyName = default)
    {
        // object.Equals also covers nulls; an unchanged value gives no entry, no notification and
        // a false result.
        if (Equals(objA: newValue, objB: currentValue))
        {
            return false;
        }

        lock (PropertyLock)
        {
            T formalValue = currentValue;

            currentValue = newValue;

            this.CreateNewUndoRedoEntry(currentValue: formalValue, newValue: newValue, propertyName: propertyName ?? "");

            this.OnPropertyChanged(propertyName: propertyName);

            return true;
        }
    }

    /// <summary>
    /// Like SetProperty, but the value is stored elsewhere: prop is its current value as the caller
    /// read it, and storage writes the new one.
    /// </summary>
    protected virtual bool SetDmProperty<T>(Action<T> storage, T prop, T value,
        [CallerMemberName] string propertyName = default,
        bool createUndoEntry = true)
    {
        if (Equals(objA: prop, objB: value))
        {
            return false;
        }

        lock (PropertyLock)
        {
            T formalValue = prop;

            storage(obj: value);

            if (createUndoEntry)
            {
                this.CreateNewUndoRedoEntry(currentValue: formalValue, newValue: value, propertyName: propertyName ?? "");
            }

            this.OnPropertyChanged(propertyName: propertyName);

            return true;
        }
    }

    protected virtual bool SetDmPropertyWithoutUndoEntry<T>(Action<T> storage, T prop, T value,
        [CallerMemberName] string propertyName = default) => SetDmProperty(storage: storage, prop: prop, value: value, propertyName: propertyName, createUndoEntry: false);

    protected bool SetPropertyWithoutUndoEntry<T>(ref T currentValue, T newValue,
        [CallerMemberName] string propertyName = default)
    {
        if (Equals(objA: newValue, objB: currentValue))
        {
            return false;
        }

        lock (PropertyLock)
        {
            currentValue = newValue;

            this.OnPropertyChanged(propertyName: propertyName);
            return true;
        }
    }

    protected void CreateNewUndoRedoEntry<T>(T currentValue, T newValue, string propertyName)
    {
        string description;

        // The description comes from an UndoRedoAttribute on the property, with "Item Changed"
        // when none is found.
        UndoRedoAttribute keyAttribute = AttributeHelper.GetPropertyAttribute<UndoRedoAttribute>(obj: this, propertyName: propertyName);

        if (keyAttribute == null)
        {
            description = "Item Changed";
        }
        else
        {
            description = keyAttribute.Description;
        }

        UndoRedoEntryCreatedEventArgs args = new(new UndoRedoEntry(description: description, propertyName: propertyName,
                                                     action: () =>
                                                     {
                                                         // Each run swaps the captured pair and writes the
                                                         // result back. For a change from 1 to 5, the first
                                                         // run sets the property to 1 and leaves the pair as
                                                         // (5, 1); the next run swaps again and sets 5, so
                                                         // one entry serves both undo and redo.
                                                         UndoRedoConverter(firstValue: ref currentValue, secondValue: ref newValue);

                                                         // The property is looked up by name on the runtime
                                                         // type; if none matches, nothing is written but the
                                                         // notification still fires.
                                                         System.Reflection.PropertyInfo prop = this.GetType().GetProperty(name: propertyName);
                                                         if (prop != null)
                                                         {
                                                             prop.SetValue(obj: this, value: newValue);
                                                         }

                                                         this.OnPropertyChanged(propertyName: propertyName);
                                                     }));

        RaiseUndoRedoEntryCreated(args: args);
    }

    protected static void UndoRedoConverter<T>(ref T firstValue, ref T secondValue)
    {
        T formalValue = firstValue;
        T newValue = secondValue;

        firstValue = newValue;
        secondValue = formalValue;
    }
}
