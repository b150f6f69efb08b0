using System.Windows;
using System.Windows.Input;
using ICSharpCode.AvalonEdit;
using Microsoft.Xaml.Behaviors;

namespace ModelProcessorControls.Behaviors;

/// <summary>
/// Adds the ubiquitous editor zoom gesture: hold the primary modifier and scroll the
/// wheel to step the editor font size by one unit per wheel event.
/// </summary>
public sealed class AvalonEditMouseWheelZoomBehavior : Behavior<TextEditor>
{
	public const double MinimumEditorFontSize = 6;
	public const double MaximumEditorFontSize = 72;

	protected override void OnAttached()
	{
		base.OnAttached();
		AssociatedObject.PreviewMouseWheel += OnPreviewMouseWheel;
	}

	protected override void OnDetaching()
	{
		AssociatedObject.PreviewMouseWheel -= OnPreviewMouseWheel;
		base.OnDetaching();
	}

	private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
	{
		// Require the primary (Control) modifier alone. Ctrl+Alt is AltGr on non-US
		// keyboard layouts, so that chord must keep its layout meaning rather than zoom.
		if ((Keyboard.Modifiers & ModifierKeys.Control) == 0 ||
			Keyboard.IsKeyDown(Key.RightAlt))
		{
			return;
		}

		// Any positive delta counts as one step, so a high-resolution wheel zooms once per event,
		// not per notch.
		int direction = e.Delta > 0 ? 1 : -1;
		// Example: 71 plus 1 gives 72, and 72 plus 1 stays at 72.
		AssociatedObject.FontSize = Math.Clamp(
			AssociatedObject.FontSize + direction,
			MinimumEditorFontSize,
			MaximumEditorFontSize);
		// Marking the event handled stops the editor from also scrolling.
		e.Handled = true;
	}
}
