using System;
using System.Collections.ObjectModel;
using System.Reflection;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters;

/// <summary>
/// Represents a Filter that can be used for Object-Based ETL
/// </summary>
public abstract partial class AbsFilterDM: AbsFilterNodeDM, IDeepCopyable<AbsFilterDM>
{
    public sealed override string DefaultTitleKey { get; }
    
    /// <summary>
    /// Every concrete filter must carry a TitleKey attribute, or its construction throws.
    /// </summary>
    protected AbsFilterDM()
    {
        var titleKeyOpt =
            GetType().GetCustomAttribute<GTViewModelPalette.TitleKey>() ??
            throw new NotImplementedException("The filter " + GetType().Name + " does not have a TitleKey attribute!");
            
        // A null key is stored as an empty string.
        DefaultTitleKey = titleKeyOpt.Key ?? "";
    }
    
    
    /// <summary>
    /// Performs a simple shallow copy of this <see cref="AbsFilterDM"/>
    /// </summary>
    /// <returns>Shallow copy</returns>
    public abstract override AbsFilterDM Clone();

    internal sealed override bool HasChildren => false;
    
    internal sealed override bool IsLeaf => true;
    
    /// <summary>
    /// Filters have no children.
    /// </summary>
    public sealed override ObservableCollection<AbsFilterNodeDM> Children => new();
}
