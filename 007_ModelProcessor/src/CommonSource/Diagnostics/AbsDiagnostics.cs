using System;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.Diagnostics;

/// <summary>
/// implements INotifyPropertyChanged without the need to use interfaces with ctor injection for the error handling instance
/// </summary>
public abstract class AbsDiagnostics : ModelBase, IDeepCopyable<AbsDiagnostics>, ICloneable
{
    /// <summary>
    /// The key for the inheriting type
    /// </summary>
    public abstract string NameKey { get; }
    /// <summary>
    /// The key for the exception diagnostic description
    /// </summary>
    public abstract string DescriptionKey { get; }

    public abstract DiagnosticsKind Level { get; }

    object ICloneable.Clone()
    {
        // Forwards to the typed Clone so that both interfaces produce the same copy.
        return this.Clone()!;
    }

    public abstract AbsDiagnostics Clone();

    /// <summary>
    /// Does nothing by default. Subclasses with state must override it, or their clones will lose
    /// their data.
    /// </summary>
    public virtual void CloneFrom(object instance) { }
}
