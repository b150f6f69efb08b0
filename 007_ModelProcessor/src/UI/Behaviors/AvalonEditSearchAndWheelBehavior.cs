/*
 * Attaches to an AvalonEdit TextEditor, installs its search panel and, while attached, intercepts
 * wheel events before the editor sees them. Unless Ctrl is held without Right Alt, the wheel
 * movement is re-raised on the nearest enclosing ScrollViewer, so the outer view scrolls rather
 * than the editor.
 */
namespace ModelProcessor.UI.Behaviors;

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Search;
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

/// <summary>
/// Adds search support to <see cref="TextEditor"/> and forwards mouse wheel scrolling to the enclosing <see cref="ScrollViewer"/>.
/// </summary>
public sealed class AvalonEditSearchAndWheelBehavior : Behavior<TextEditor>
{
    protected override void OnAttached()
    {
        base.OnAttached();
        SearchPanel searchPanel = SearchPanel.Install(AssociatedObject.TextArea);
        // Style is taken from the resource keyed by the SearchPanel type, so the panel follows the
        // application theme.
        searchPanel.SetResourceReference(FrameworkElement.StyleProperty, typeof(SearchPanel));
        AssociatedObject.PreviewMouseWheel += OnPreviewMouseWheel;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.PreviewMouseWheel -= OnPreviewMouseWheel;
        base.OnDetaching();
    }

    private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        // With Ctrl the event is left to the editor; Right Alt is excluded because on Windows
        // AltGr also sets the Control modifier.
        if ((Keyboard.Modifiers & ModifierKeys.Control) != 0 && !Keyboard.IsKeyDown(Key.RightAlt))
        {
            return;
        }

        DependencyObject? parent = VisualTreeHelper.GetParent(AssociatedObject);
        // Starts at the editor's parent, so scroll viewers inside the editor's own template are
        // never picked.
        while (parent is not null and not ScrollViewer)
        {
            parent = VisualTreeHelper.GetParent(parent);
        }

        if (parent is not ScrollViewer scrollViewer)
        {
            return;
        }

        // Handling the preview event stops the editor from scrolling, and a new MouseWheel event
        // with the same delta is raised on the outer viewer.
        e.Handled = true;
        scrollViewer.RaiseEvent(new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta) { RoutedEvent = UIElement.MouseWheelEvent, Source = sender });
    }
}
