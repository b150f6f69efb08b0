/*
 * View model for a filter node that holds other filter nodes, keeping an observable Children list
 * in step with the child list in its AbsComplexFilterDM. Children has an add-button entry at each
 * end, so ChildIndexOf and ChildDeletedHandler map a child's view position to a data-model index
 * by subtracting the placeholder entries before it. ChildDeletedHandler pushes removals and resets
 * to the data model. Inserts go through OnAddDmChildToVm and type changes through ChangeFilterTo,
 * and both write the data model themselves. Manager turns each child data model into its view
 * model.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.Palette;
using ModelProcessor.Filters.ComplexFilters;
using ModelProcessor.Tasks.ReportUniversal;
using ModelProcessor.UI.Controls.AddFilterNodeButton;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using ModelProcessor.FeatureFilters;
using GTTreeView.ViewModel;

namespace ModelProcessor.Filters;

public abstract partial class AbsComplexFilterVM : AbsFilterNodeVM, AbsIntermediateNodeVM, ILineSetter
{
    private ObservableCollection<ComboBoxFilterSelectorWrapper>? _possibleFilters;
    private ComboBoxFilterSelectorWrapper _selectedFilter;
    private AbsComplexFilterDM _dataModel;
    public abstract IBaseFilterManager Manager { get; }

    protected AbsComplexFilterVM(AbsComplexFilterDM dataModel) : base()
    {
        _dataModel = dataModel;
        // The selector starts out wrapping this node's own data model.
        _selectedFilter = new ComboBoxFilterSelectorWrapper(DataModel);

        Children = InstantiateChildren();

        // Subscribed only after the initial list is built, so the entries added by
        // InstantiateChildren never reach the handler.
        Children.CollectionChanged += ChildDeletedHandler;

        PropertyChanged += (sender, args) =>
        {
            // An empty or null property name means all properties changed, so IsNotRoot, which is
            // derived from Parent, is raised then too.
            if (string.IsNullOrWhiteSpace(args.PropertyName) || nameof(Parent).Equals(args.PropertyName))
            {
                OnPropertyChanged(nameof(IsNotRoot));
            }
        };
    }

    private void ChildDeletedHandler(object? sender, NotifyCollectionChangedEventArgs e)
    {
        switch (e.Action)
        {
            case NotifyCollectionChangedAction.Remove:
                for (var i = 0; i < (e.OldItems?.Count ?? 0); i++)
                {
                    // Placeholders are counted before the removed slot in the already-shortened
                    // list: with [button, A, B, button], removing B at 2 leaves [button, A,
                    // button], one placeholder precedes index 2, so data-model index 1 (B) is
                    // removed.
                    var placeholders = Children.Take(i + e.OldStartingIndex).Count(n => n.IsPlaceholderNode);
                    DataModel.Children.RemoveAt((i + e.OldStartingIndex) - placeholders);
                }
                break;
            case NotifyCollectionChangedAction.Reset:
                DataModel.Children.Clear();
                break;
            // Adds and replacements are written to the data model by OnAddDmChildToVm and
            // ChangeFilterTo before the view list changes, so nothing is done here.
            case NotifyCollectionChangedAction.Add:
            case NotifyCollectionChangedAction.Replace:
            case NotifyCollectionChangedAction.Move:
                break;
            default:
                //This only happens when something that shouldn't happen, happens.
                throw new ArgumentOutOfRangeException();  
        }
    }

    [RelayCommand]
    private void ChangeFilterTo(ComboBoxFilterSelectorWrapper? obj)
    {
        // A null argument falls back to the current SelectedFilter.
        obj ??= _selectedFilter;

        if(obj.Filter.GetType() == DataModel.GetType())
        {
            //If the user selected the same filter type, then there is nothing to do.
            return;
        }

        // A clone of the chosen entry's filter becomes the new data model, and the same child data
        // models are then added to it.
        var newDataModel = obj.Filter.Clone();

        //Copy the children to the new filter
        foreach (var child in DataModel.Children)
        {
            newDataModel.AddChild(child);
        }


        var newViewModel = Manager.DataModelToViewModel(newDataModel);
        // Parent and negation carry over, and setting IsNegated here writes into the new data
        // model.
        newViewModel.Parent = Parent;
        newViewModel.IsNegated = IsNegated;
        // A root node with no Parent matches none of the owner kinds and ends in the final
        // exception.
        if (Parent is AbsComplexFilterVM filterParent)
        {
            // This is a data-model index with placeholders excluded, and -1 means the parent no
            // longer lists this node.
            var index = filterParent.ChildIndexOf(this);
            if(index == -1)
            {
                throw new InvalidParentException(filterParent, this);
            }
            
            // the underlying model still needs to be modified, however
            filterParent.DataModel.Children[index] = newDataModel;
            // This view model is pointed at the new data model too, so anything still bound to it
            // sees the new filter.
            SetDatamodel(newDataModel);
            // The data model was replaced above because ChildDeletedHandler ignores Replace
            // actions.
            filterParent.Children[filterParent.Children.IndexOf(this)] = newViewModel;
        }
        else if (Parent is MPZFilterVM filterOwner)
        {
            // For each kind of owner, the data-model reference is updated before the view-model
            // reference.
            filterOwner.DataModel.FilterRoot = newDataModel;
            filterOwner.FilterRoot = newViewModel;
        }
        else if (Parent is IObjectWithConditionVM conditionOwner)
        {
            conditionOwner.ConditionObjectDataModel.Condition = newDataModel;
            conditionOwner.Condition = newViewModel;
        }
        else if (Parent is ReportUniversalTaskVM urro)
        {
            urro.DataModel.ReportConditionFilter = newDataModel;
            urro.ReportConditionFilter = newViewModel;
        }
        else if (Parent is IObjectWithFeatureFilterVM featureOwner)
        {
            featureOwner.FeatureFilterObjectDataModel.FeatureFilter = newDataModel;
            featureOwner.FeatureFilter = newViewModel;
        }
        else
        {
            //This is a problem
            throw new InvalidParentException(DataModel.GetType(), obj.Filter.GetType(), Parent?.GetType());
        }
    }

    public sealed override AbsComplexFilterDM DataModel => _dataModel;

    /// <summary>
    /// Takes the filter out of this one; ChildDeletedHandler removes its data model. An add button
    /// stays.
    /// </summary>
    [RelayCommand]
    private void RemoveChild(object? child)
    {
        if (child is AbsFilterNodeVM node)
        {
            Children.Remove(node);
        }
    }

    /// <summary>
    /// Swaps the wrapped data model without rebuilding Children, then raises change notifications
    /// for DataModel and SelectedFilter.
    /// </summary>
    public void SetDatamodel(AbsComplexFilterDM dataModel)
    {
        _dataModel = dataModel;
        OnPropertyChanged(nameof(DataModel));
        OnPropertyChanged(nameof(SelectedFilter));
    }

    public ObservableCollection<AbsGTTreeVM> Children { get; }

    private ObservableCollection<AbsGTTreeVM> InstantiateChildren()
    {
        var toRet = new ObservableCollection<AbsGTTreeVM>();
        var manager = Manager;

        // Add-button entries bracket the child nodes, so a data model with two children yields
        // four entries.
        toRet.Add(new AddFilterNodeButtonVm());
        foreach (var child in DataModel)
        {
            var curRet = manager.DataModelToViewModel(child);
            curRet.Parent = this;
            toRet.Add(curRet);
        }
            
        toRet.Add(new AddFilterNodeButtonVm());

        return toRet;
    }
    
    public ObservableCollection<ComboBoxFilterSelectorWrapper> PossibleFilters
    {
        // Built on first read from Manager.GetAllComplexFilters() and cached, so later changes to
        // that list are not picked up.
        get => _possibleFilters ??= new ObservableCollection<ComboBoxFilterSelectorWrapper>(Manager.GetAllComplexFilters().Select(f => new ComboBoxFilterSelectorWrapper(f)));
    }

    public int ChildIndexOf(AbsGTTreeVM child)
    {
        if (!Children.Contains(child))
        {
            return -1;
        }
        var itemIndex = Children.IndexOf(child);
        // With [button, A, B, button], B sits at 2 with one placeholder before it, giving 1.
        var placeHolderCount = Children.Take(itemIndex).Count(c => c.IsPlaceholderNode);

        return itemIndex - placeHolderCount;
    }

    public ComboBoxFilterSelectorWrapper SelectedFilter
    {
        get => _selectedFilter;
        set => SetProperty(ref _selectedFilter, value);
    }

    /// <summary>
    /// Kept current by the PropertyChanged handler set up in the constructor.
    /// </summary>
    public bool IsNotRoot => Parent is not null;

    /// <summary>
    /// Inserts the data-model child at index and returns a new view model parented to this node.
    /// Adding that view model to Children is left to the caller, and ChildDeletedHandler ignores
    /// that Add.
    /// </summary>
    public AbsGTTreeVM OnAddDmChildToVm(object child, int index)
    {
        //We want to support nodes that come from the palette, so we have to check if the child is a prototype.
        //Instantiate it if it is.Alternative (for DM Children such as CurrentChanged) is to let the palette give us those types directly.
        if (child is FilterPrototype prototype)
        {
            child = InstantiatePrototype(prototype);
        }

        if (child is AbsFilterNodeDM dmChild)
        {
            DataModel.Children.Insert(index, dmChild);
            var vmChild = Manager.DataModelToViewModel(dmChild);
            vmChild.Parent = this;
            return vmChild;
        }

        // Anything that is neither a prototype nor an AbsFilterNodeDM is rejected.
        throw new NotSupportedException("Unsupported Type: " + child.GetType().Name);
    }
    
    private AbsFilterNodeDM InstantiatePrototype(FilterPrototype prototype)
    {
        // Looks up a parameterless instance constructor, public or non-public, on the prototype's
        // element type.
        var fromPaletteCtor = prototype.ElementType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, [], null);
        if(fromPaletteCtor is null)
        {
            //Do not trap this. We don't have any control over it.
            throw new NotImplementedException("The type " + prototype.ElementType.Name + " did not have an appropriate constructor!");
        }
        // The as cast yields null when the created object is not an AbsFilterNodeDM, and the next
        // check turns that into an exception.
        var newObj = fromPaletteCtor.Invoke(null) as AbsFilterNodeDM;
        if (newObj is null)
        {
            //Do not trap this. Indicates a bug in the PaletteAdder
            throw new NotImplementedException("The type passed through FilterPrototype must inherit from AbsFilterNodeDM! Got: "+ prototype.ElementType.Name);
        }

        return newObj;
    }

    /// <summary>
    /// Constant key, the same for every complex filter.
    /// </summary>
    public string ConnectorLineStyleDynamicResourceKey => "GTTreeViewIntermediateNodeConnectorLine";
}
