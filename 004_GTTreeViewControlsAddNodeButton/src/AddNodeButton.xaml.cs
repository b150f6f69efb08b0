/*
 * A button that adds a node to the tree view model in its DataContext, either on click with a
 * fresh instance or when a tree view model is dropped on it. Both paths build AddNodeCommandArgs
 * from the DataContext and the new node, then run AddNodeCommand only if CanExecute allows it.
 * While an acceptable drag hovers, the button shows HighlightBrush. _originalBackground holds the
 * brush to put back, and drop, drag leave and mouse leave each restore it.
 */
using GTTreeView.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GTTreeView.Commands;

namespace GTTreeView.Controls.AddNodeButton;

/// <summary>
/// AddNodeButton.xaml 的交互逻辑
/// </summary>
public partial class AddNodeButton
{
    public static readonly DependencyProperty HighlightBrushProperty =
        DependencyProperty.Register(nameof(HighlightBrush), typeof(Brush),
            typeof(AddNodeButton), new PropertyMetadata(SystemColors.MenuHighlightBrush));

    public Brush HighlightBrush
    {
        get => (Brush)GetValue(HighlightBrushProperty);
        set => SetValue(HighlightBrushProperty, value);
    }

    /// <summary>
    /// Null means no highlight is showing; otherwise it holds the background to restore, and
    /// restoring resets it to null.
    /// </summary>
    private Brush? _originalBackground;

    public AddNodeButton()
    {
        InitializeComponent();
    }

    private void AddNodeButton_OnDrop(object sender, DragEventArgs e)
    {
        var dataFormats = e.Data.GetFormats();
        // Only payloads with exactly one data format are considered, and that format's data must
        // be an AbsGTTreeVM.
        if (dataFormats.Length != 1) return;
        if (e.Data.GetData(dataFormats[0]) is AbsGTTreeVM vm)
        {
            var oldTreeVM = (AbsGTTreeVM)DataContext;
            var args = new AddNodeCommandArgs(oldTreeVM, vm);

            if (AddNodeCommand.CanExecute(args, this))
            {
                AddNodeCommand.Execute(args, this);
            }
        }

        if (_originalBackground != null)
        {
            Background = _originalBackground;
            _originalBackground = null;
        }
    }

    private void AddNodeButton_OnDragLeave(object sender, DragEventArgs e)
    {
        if (_originalBackground != null)
        {
            Background = _originalBackground;
            _originalBackground = null;
        }
    }

    private void AddNodeButton_OnMouseLeave(object sender, MouseEventArgs e)
    {
        if (_originalBackground != null)
        {
            Background = _originalBackground;
            _originalBackground = null;
        }
    }

    private void AddNodeButton_OnDragOver(object sender, DragEventArgs e)
    {
        // Starting from None makes any rejected payload show the no-drop effect; only a
        // single-format AbsGTTreeVM payload upgrades it to Move or Copy.
        e.Effects = DragDropEffects.None;

        var dataFormats = e.Data.GetFormats();
        if (dataFormats.Length != 1) return;

        if (e.Data.GetData(dataFormats[0]) is AbsGTTreeVM)
        {
            e.Effects = DragDropEffects.Move | DragDropEffects.Copy;
        }
    }

    private void AddNodeButton_OnDragEnter(object sender, DragEventArgs e)
    {
        // This guard stops a repeated DragEnter, for example from a child element, from saving the
        // highlight brush as the original.
        if (_originalBackground == null)
        {
            var dataFormats = e.Data.GetFormats();
            if (dataFormats.Length != 1) return;
            if (e.Data.GetData(dataFormats[0]) is AbsGTTreeVM)
            {
                _originalBackground = Background;
                Background = HighlightBrush;
            }
        }
    }

    public static readonly DependencyProperty SizeProperty =
        DependencyProperty.Register(nameof(Size), typeof(int), typeof(AddNodeButton),
            new PropertyMetadata(32));

    public int Size
    {
        get => (int)GetValue(SizeProperty);
        set => SetValue(SizeProperty, value);
    }

    public static readonly DependencyProperty TextProperty =
        DependencyProperty.Register(nameof(Text), typeof(string), typeof(AddNodeButton),
            new PropertyMetadata("+"));

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    private void AddNodeButton_OnClick(object sender, RoutedEventArgs e)
    {
        // The DataContext must be both an AbsAddNodeButtonViewModel and an AbsGTTreeVM, or one of
        // these casts throws InvalidCastException.
        var newModel = ((AbsAddNodeButtonViewModel)DataContext).NewInstance();

        var oldTreeVM = (AbsGTTreeVM)DataContext;

        var args = new AddNodeCommandArgs(oldTreeVM, newModel);

        if (AddNodeCommand.CanExecute(args, this))
        {
            AddNodeCommand.Execute(args, this);
        }
    }
}
