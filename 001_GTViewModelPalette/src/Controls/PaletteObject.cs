/*
 * A templated item control for one palette node. It carries display values (title, icon, text
 * alignment, icon size limits, child and expansion flags) and turns raw mouse input into two
 * bubbling routed events, Click and DoubleClick, which Palette listens for to navigate or expand
 * nodes. None of its dependency properties has a change callback; they only store values for the
 * template and bindings.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GTViewModelPalette.Controls;

public class PaletteObject : Control
{
    public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(PaletteObject), new PropertyMetadata(null));

    public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register(nameof(TextAlignment), typeof(TextAlignment), typeof(PaletteObject), new PropertyMetadata(TextAlignment.Left));



    public static readonly DependencyProperty IconProperty =
        DependencyProperty.Register(nameof(Icon), typeof(UIElement), typeof(PaletteObject), new PropertyMetadata(null));

    [Bindable(true)]
    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }


    /// <summary>
    /// Bubbling lets an ancestor such as Palette handle clicks from any item with one handler.
    /// </summary>
    public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent(nameof(Click), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PaletteObject));
    public event RoutedEventHandler Click
    {
        add => AddHandler(ClickEvent, value);
        remove => RemoveHandler(ClickEvent, value);
    }

    public static readonly RoutedEvent DoubleClickEvent = EventManager.RegisterRoutedEvent(nameof(DoubleClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PaletteObject));
    public event RoutedEventHandler DoubleClick
    {
        add => AddHandler(DoubleClickEvent, value);
        remove => RemoveHandler(DoubleClickEvent, value);
    }
    public static readonly DependencyProperty HasChildrenProperty =
DependencyProperty.Register(nameof(HasChildren), typeof(bool), typeof(PaletteObject), new PropertyMetadata(false));

    /// <summary>
    /// Both icon size limits default to 0.0.
    /// </summary>
    public static readonly DependencyProperty MaxIconHeightProperty =
    DependencyProperty.Register(nameof(MaxIconHeight), typeof(double), typeof(PaletteObject), new PropertyMetadata(0.0));


    /// <summary>
    /// Palette toggles IsExpanded on the node data, not on this control; this property starts false
    /// and changes only through a binding or a direct set.
    /// </summary>
    public static readonly DependencyProperty IsExpandedProperty =
        DependencyProperty.Register(nameof(IsExpanded), typeof(bool), typeof(PaletteObject), new PropertyMetadata(false));

    public double MaxIconHeight
    {
        get
        {
            return (double)GetValue(MaxIconHeightProperty);
        }
        set
        {
            SetValue(MaxIconHeightProperty, value);
        }
    }

    public bool IsExpanded
    {
        get { return (bool)GetValue(IsExpandedProperty); }
        set { SetValue(IsExpandedProperty, value); }
    }

    public static readonly DependencyProperty MaxIconWidthProperty =
       DependencyProperty.Register(nameof(MaxIconWidth), typeof(double), typeof(PaletteObject), new PropertyMetadata(0.0));

    public double MaxIconWidth
    {
        get
        {
            return (double)GetValue(MaxIconWidthProperty);
        }
        set
        {
            SetValue(MaxIconWidthProperty, value);
        }
    }

    /// <summary>
    /// The Bindable attribute is designer metadata only; the dependency property itself uses the
    /// default binding behaviour.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    public bool HasChildren
    {
        get
        {
            return (bool)GetValue(HasChildrenProperty);
        }
        set
        {
            SetValue(HasChildrenProperty, value);
        }
    }

    [Bindable(true)]
    public UIElement Icon
    {
        get => (UIElement)GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public TextAlignment TextAlignment
    {
        get => (TextAlignment)GetValue(TextAlignmentProperty);
        set => SetValue(TextAlignmentProperty, value);
    }

    static PaletteObject()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(PaletteObject), new FrameworkPropertyMetadata(typeof(PaletteObject)));

    }

    private void RaiseClickEvent()
    {
        // The event's source is this control, so handlers see it as OriginalSource and can read
        // its DataContext.
        RoutedEventArgs newEventArgs = new RoutedEventArgs(ClickEvent, this);
        RaiseEvent(newEventArgs);
    }

    private void RaiseDoubleClickEvent()
    {
        RoutedEventArgs newEventArgs = new RoutedEventArgs(DoubleClickEvent, this);
        RaiseEvent(newEventArgs);
    }

    /// <summary>
    /// Click fires when the left button is released. Marking the preview event handled stops the
    /// later MouseLeftButtonUp from reaching parts of the template. A double click also releases
    /// the button, so it raises Click as well as DoubleClick.
    /// </summary>
    private void OnClick(object sender, MouseButtonEventArgs e)
    {
        RaiseClickEvent();
        e.Handled = true;
    }

    private void OnDoubleClick(object sender, MouseButtonEventArgs e)
    {
        RaiseDoubleClickEvent();
        e.Handled = true;
    }

    /// <summary>
    /// The mouse handlers are attached when the template is applied, so an instance raises no Click
    /// or DoubleClick before that.
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        PreviewMouseLeftButtonUp += OnClick;
        PreviewMouseDoubleClick += OnDoubleClick;
    }
}
