/*
 * Shows a tree of IPaletteObject nodes one level at a time. Setting RootNode sets CurrentElement,
 * which fills Children with a copy of that node's Elements and sets ParentNode to its Parent; a
 * change of ParentNode makes NavigateBackCommand re-query whether it can run. Clicks bubbling up
 * from PaletteObject items drive navigation: in Gallery mode a node with elements becomes the new
 * CurrentElement, and in Tree mode the node's IsExpanded flips. Changing ViewMode runs the back
 * command until it can no longer run, which returns to the root level. Clicks not used for
 * navigation, and every double click, are passed on through NodeClicked and NodeDoubleClicked.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using CommunityToolkit.Mvvm.Input;


namespace GTViewModelPalette.Controls;


public class Palette : Control
{
    /// <summary>
    /// Read-only property: only code holding this key, here the NavigateBackCommand setter, can
    /// change the value, while bindings read it through NavigateBackCommandProperty.
    /// </summary>
    public static readonly DependencyPropertyKey NavigateBackCommandPropertyKey =
   DependencyProperty.RegisterReadOnly(nameof(NavigateBackCommand), typeof(RelayCommand), typeof(PaletteGalleryViewer), new PropertyMetadata(null));

    public static readonly DependencyProperty NavigateBackCommandProperty = NavigateBackCommandPropertyKey.DependencyProperty;

    /// <summary>
    /// Holds a new collection built on each CurrentElement change, not the node's own Elements, so
    /// later edits to Elements do not show until CurrentElement changes again.
    /// </summary>
    public static readonly DependencyProperty ChildrenProperty =
        DependencyProperty.Register(nameof(Children), typeof(ObservableCollection<IPaletteObject>), typeof(Palette), new
            PropertyMetadata(null));

    public static readonly DependencyProperty RootNodeProperty =
        DependencyProperty.Register(nameof(RootNode), typeof(IPaletteObject), typeof(Palette), new PropertyMetadata(null,
            RootNodeChangedCallback));

    /// <summary>
    /// Changing CurrentElement is the one place where Children and ParentNode are rebuilt.
    /// </summary>
    public static readonly DependencyProperty CurrentElementProperty =
        DependencyProperty.Register(nameof(CurrentElement), typeof(IPaletteObject), typeof(Palette), new PropertyMetadata(null,
        CurrentElementChangedCallback));

    /// <summary>
    /// Registered under the name "ParentNode", which matches the CLR property ParentNode rather
    /// than the field name.
    /// </summary>
    public static readonly DependencyProperty ParentProperty =
        DependencyProperty.Register("ParentNode", typeof(IPaletteObject), typeof(Palette), new PropertyMetadata(null,
            ParentElementChangedCallback));

    /// <summary>
    /// Defaults to Gallery; the callback resets navigation whenever the mode changes.
    /// </summary>
    public static readonly DependencyProperty ViewModeProperty =
        DependencyProperty.Register(nameof(ViewMode), typeof(PaletteViewMode), typeof(Palette), new PropertyMetadata(PaletteViewMode.Gallery, OnViewModeChangedS));



    public static readonly DependencyProperty PaletteGalleryItemStyleProperty =
        DependencyProperty.Register(nameof(PaletteGalleryItemStyle), typeof(Style), typeof(Palette), new PropertyMetadata(default(Style)));

    public static readonly DependencyProperty PaletteListItemStyleProperty =
        DependencyProperty.Register(nameof(PaletteListItemStyle), typeof(Style), typeof(Palette), new PropertyMetadata(default(Style)));

    public static readonly DependencyProperty PaletteTreeItemStyleProperty =
        DependencyProperty.Register(nameof(PaletteTreeItemStyle), typeof(Style), typeof(Palette), new PropertyMetadata(default(Style)));


    static Palette()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(Palette), new FrameworkPropertyMetadata(typeof(Palette)));
    }

    /// <summary>
    /// Each Palette gets its own command instance, stored through the read-only key.
    /// </summary>
    public Palette()
    {
        NavigateBackCommand = new RelayCommand(NavigateBack, CanNavigateBack);
    }

    private static void OnViewModeChangedS(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is Palette b)
        {
            b.OnViewModeChanged(e);
        }
    }

    /// <summary>
    /// Each Execute moves up one level, and the resulting CurrentElementChanged and
    /// ParentElementChanged update ParentNode and CanExecute before the next check. The loop ends
    /// once ParentNode is null or CurrentElement is RootNode. Example: root R with child A with
    /// child B, current B: the steps go B to A to R, and then CanExecute is false.
    /// </summary>
    private void OnViewModeChanged(DependencyPropertyChangedEventArgs e)
    {
        if (!Equals(e.NewValue, e.OldValue))
        {
            while (NavigateBackCommand.CanExecute(null))
            {
                NavigateBackCommand.Execute(null);
            }
        }
    }

    public PaletteViewMode ViewMode
    {
        get
        {
            return (PaletteViewMode)GetValue(ViewModeProperty);
        }
        set
        {
            SetValue(ViewModeProperty, value);
        }
    }

    private static void RootNodeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is Palette b)
        {
            b.RootNodeChanged(e);
        }
    }

    private static void CurrentElementChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is Palette b)
        {
            b.CurrentElementChanged(e);
        }
    }

    private static void ParentElementChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is Palette b)
        {
            b.ParentElementChanged(e);
        }
    }

    /// <summary>
    /// A new root always becomes the current node, so Children and ParentNode follow it at once; a
    /// null root leaves Children empty.
    /// </summary>
    private void RootNodeChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        CurrentElement = dependencyPropertyChangedEventArgs.NewValue as IPaletteObject;
    }

    private void CurrentElementChanged(DependencyPropertyChangedEventArgs e)
    {
        // On null, Children becomes an empty collection rather than null, so bindings still get a
        // list.
        if (e.NewValue != null)
        {
            Children = new ObservableCollection<IPaletteObject>(((IPaletteObject)e.NewValue).Elements);
            ParentNode = ((IPaletteObject)e.NewValue).Parent;
        }
        else
        {
            Children = new ObservableCollection<IPaletteObject>();
            ParentNode = null;
        }
    }

    /// <summary>
    /// CanNavigateBack reads ParentNode, so the command is told to re-query whenever ParentNode
    /// changes.
    /// </summary>
    private void ParentElementChanged(DependencyPropertyChangedEventArgs d)
    {
        NavigateBackCommand.NotifyCanExecuteChanged();
    }

    public ObservableCollection<IPaletteObject> Children
    {
        get
        {
            return (ObservableCollection<IPaletteObject>)GetValue(ChildrenProperty);
        }
        set
        {
            SetValue(ChildrenProperty, value);
        }
    }


    /// <summary>
    /// The handlers sit on the Palette itself and catch the bubbling Click and DoubleClick events
    /// raised by any PaletteObject inside it.
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        AddHandler(PaletteObject.ClickEvent, new RoutedEventHandler(PaletteObjectClicked));
        AddHandler(PaletteObject.DoubleClickEvent, new RoutedEventHandler(PaletteObjectDoubleClicked));
    }

    /// <summary>
    /// Double clicks never change navigation; they are only forwarded and marked handled.
    /// </summary>
    private void PaletteObjectDoubleClicked(object sender, RoutedEventArgs e)
    {
        NodeDoubleClicked?.Invoke(this, e);
        e.Handled = true;
    }

    public event RoutedEventHandler NodeClicked;

    public event RoutedEventHandler NodeDoubleClicked;


    /// <summary>
    /// The clicked PaletteObject raises the event with itself as source, so OriginalSource is that
    /// item and its DataContext is the node it shows.
    /// </summary>
    private void PaletteObjectClicked(object sender, RoutedEventArgs e)
    {
        if (e.OriginalSource is FrameworkElement fe)
        {
            if (fe.DataContext is IPaletteObject paletteObject)
            {
                switch (ViewMode)
                {
                    // In Gallery mode a node with at least one element is opened and the click
                    // stops here without NodeClicked; a leaf falls through to NodeClicked.
                    case PaletteViewMode.Gallery:
                        if (paletteObject.Elements.Count > 0)
                        {
                            {
                                CurrentElement = paletteObject;
                                e.Handled = true;
                                return;
                            }
                        }

                        break;
                    // In Tree mode the click toggles the node's expansion and still reaches
                    // NodeClicked.
                    case PaletteViewMode.Tree:
                        paletteObject.IsExpanded = !paletteObject.IsExpanded;
                        break;
                }
            }
        }

        NodeClicked?.Invoke(this, e);

        // Keep handled = true as the subscribers have been notified
        e.Handled = true;
    }

    private bool CanNavigateBack()
    {
        // ParentNode is checked against UnsetValue as well as null. CurrentElement != RootNode
        // compares references, so at the root the command is disabled even if the root has a
        // Parent.
        return ParentNode != null && !ReferenceEquals(ParentNode, DependencyProperty.UnsetValue) &&
               CurrentElement != RootNode;
    }

    private void NavigateBack()
    {
        // The check is repeated because Execute can be called directly without consulting
        // CanExecute.
        if (CanNavigateBack())
            CurrentElement = ParentNode;
    }


    public RelayCommand NavigateBackCommand
    {
        get => (RelayCommand)GetValue(NavigateBackCommandProperty);
        set => SetValue(NavigateBackCommandPropertyKey, value);
    }


    public IPaletteObject RootNode
    {
        get { return (IPaletteObject)GetValue(RootNodeProperty); }
        set { SetValue(RootNodeProperty, value); }
    }

    public IPaletteObject CurrentElement
    {
        get { return (IPaletteObject)GetValue(CurrentElementProperty); }
        set { SetValue(CurrentElementProperty, value); }
    }

    public IPaletteObject ParentNode
    {
        get { return (IPaletteObject)GetValue(ParentProperty); }
        set { SetValue(ParentProperty, value); }
    }

    /// <summary>
    /// The three item styles are plain stored properties with no change callbacks.
    /// </summary>
    [Bindable(true)]
    [Category("Content")]

    public Style PaletteGalleryItemStyle
    {
        get => (Style)GetValue(PaletteGalleryItemStyleProperty);
        set => SetValue(PaletteGalleryItemStyleProperty, value);
    }

    [Bindable(true)]
    [Category("Content")]
    public Style PaletteListItemStyle
    {
        get => (Style)GetValue(PaletteListItemStyleProperty);
        set => SetValue(PaletteListItemStyleProperty, value);
    }

    [Bindable(true)]
    [Category("Content")]
    public Style PaletteTreeItemStyle
    {
        get => (Style)GetValue(PaletteTreeItemStyleProperty);
        set => SetValue(PaletteTreeItemStyleProperty, value);
    }
}
