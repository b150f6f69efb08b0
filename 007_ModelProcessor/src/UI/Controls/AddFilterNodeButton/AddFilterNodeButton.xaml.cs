/*
 * A button that adds child nodes to the tree node in its DataContext, either from a dragged tree
 * view model or from a filter prototype picked in its context menu. Both paths build
 * AddNodeCommandArgs with the DataContext as the target and run AddNodeCommand only when
 * CanExecute allows it. During a drag, the button swaps in HighlightBrush and keeps the previous
 * background in one shared field until DragLeave or MouseLeave puts it back.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GTTreeView.ViewModel;
using ModelProcessor.Filters;

namespace ModelProcessor.UI.Controls.AddFilterNodeButton;

/// <summary>
/// Interaction logic for AddFilterNodeButton.xaml
/// </summary>
public partial class AddFilterNodeButton : Button
{
    public static readonly DependencyProperty HighlightBrushProperty = DependencyProperty.Register(
        "HighlightBrush",
        typeof(Brush),
        typeof(AddFilterNodeButton),
        new PropertyMetadata(SystemColors.MenuHighlightBrush));

    /// <summary>
    /// Non-null only while the highlight is shown; it holds the brush to restore.
    /// </summary>
    private Brush? _originalBackground = null;

    public Brush HighlightBrush
    {
        get => (Brush)GetValue(HighlightBrushProperty);
        set => SetValue(HighlightBrushProperty, value);
    }

    public AddFilterNodeButton()
    {
        InitializeComponent();
    }

    private void AddNodeButton_OnDrop(object sender, DragEventArgs e)
    {
        string[] formats = e.Data.GetFormats();
        // Only data objects that carry exactly one format are accepted, so formats[0] is the
        // payload.
        if (formats.Length != 1)
            return;
        if (e.Data.GetData(formats[0]) is not AbsGTTreeVM data)
            return;
        // The DataContext must be an AbsGTTreeVM, because the cast throws otherwise.
        var args = new GTTreeView.Commands.AddNodeCommandArgs((AbsGTTreeVM)DataContext, data);
        if (!GTTreeView.Commands.AddNodeCommand.CanExecute(args, this))
            return;
        GTTreeView.Commands.AddNodeCommand.Execute(args, this);
    }

    private void AddNodeButton_OnDragLeave(object sender, DragEventArgs e)
    {
        if(_originalBackground is not null)
        {
            Background = _originalBackground;
            _originalBackground = null;
        }
    }

    /// <summary>
    /// Drop never restores the background, so a highlight left after a drop is cleared here when
    /// the pointer leaves.
    /// </summary>
    private void AddNodeButton_OnMouseLeave(object sender, MouseEventArgs e)
    {
        if(_originalBackground is not null)
        {
            Background = _originalBackground;
            _originalBackground = null;
        }
    }

    private void AddNodeButton_OnDragOver(object sender, DragEventArgs e)
    {
        // Starts as None so any rejected payload shows the no-drop cursor.
        e.Effects = DragDropEffects.None;
        string[] formats = e.Data.GetFormats();
        if (formats.Length != 1)
        {
            return;
        }
        if (e.Data.GetData(formats[0]) is AbsGTTreeVM)
        {
            e.Effects = DragDropEffects.Copy | DragDropEffects.Move;
        }
    }

    private void AddNodeButton_OnDragEnter(object sender, DragEventArgs e)
    {
        // The guard stops a repeated DragEnter, such as one raised while crossing child elements,
        // from saving the highlight brush as the original.
        if(_originalBackground is null)
        {
            string[] formats = e.Data.GetFormats();
            if (formats.Length != 1)
                return;
            if (e.Data.GetData(formats[0]) is AbsGTTreeVM)
            {
                _originalBackground = Background;
                Background = HighlightBrush;
            }
        }
    }

    public int Size
    {
        get => (int)GetValue(SizeProperty);
        set => SetValue(SizeProperty, value);
    }

    public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
        "Size",
        typeof(int),
        typeof(AddFilterNodeButton),
        new PropertyMetadata(32));

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
        "Text",
        typeof(string),
        typeof(AddFilterNodeButton),
        new PropertyMetadata("+"));
    
    private void AddNodeButton_OnClick(object sender, RoutedEventArgs e)
    {
        if (sender is Button menu)
        {
            ContextMenu contextMenu = menu.ContextMenu;
            // Anchoring to the button opens the menu at the button rather than at the mouse
            // position.
            contextMenu.PlacementTarget = menu;
            contextMenu.IsOpen = true;
            // Marking the click handled keeps it from bubbling to parent elements.
            e.Handled = true;
        }
    }

    /// <summary>
    /// A filter picked from the menu is added at this button; picking a category only opens it.
    /// </summary>
    private void AddNodeMenu_OnClick(object sender, RoutedEventArgs e)
    {
        if (e.OriginalSource is not MenuItem { DataContext: FilterPrototype prototype })
            return;
        // The prototype takes the place of a dragged tree node as the item to add.
        var args = new GTTreeView.Commands.AddNodeCommandArgs((AbsGTTreeVM)DataContext, prototype);
        if (GTTreeView.Commands.AddNodeCommand.CanExecute(args, this))
            GTTreeView.Commands.AddNodeCommand.Execute(args, this);
    }
}
