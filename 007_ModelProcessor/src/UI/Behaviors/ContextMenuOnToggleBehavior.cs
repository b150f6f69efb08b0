/*
 * Binds a ToggleButton to its ContextMenu: checking opens the menu at the button, unchecking
 * closes it, and closing the menu by any means unchecks the button, so both states stay in step.
 * The Closed handler is added when the menu opens and removed on detach.
 */
namespace ModelProcessor.UI.Behaviors;

using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

/// <summary>
/// Makes the <see cref="ToggleButton"/> open and close the <see cref="ContextMenu"/>.
/// </summary>
public sealed class ContextMenuOnToggleBehavior : Behavior<ToggleButton>
{
    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.Checked += OnChecked;
        AssociatedObject.Unchecked += OnUnchecked;
    }

    protected override void OnDetaching()
    {
        AssociatedObject.Checked -= OnChecked;
        AssociatedObject.Unchecked -= OnUnchecked;

        // OnChecked may have hooked Closed on this menu, so the handler is removed before the
        // behavior lets go.
        if (AssociatedObject.ContextMenu is ContextMenu menu)
        {
            menu.Closed -= OnMenuClosed;
        }

        base.OnDetaching();
    }

    private void OnChecked(object sender, RoutedEventArgs e)
    {
        if (AssociatedObject.ContextMenu is not ContextMenu menu)
        {
            return;
        }

        menu.PlacementTarget = AssociatedObject;
        // Removing first keeps exactly one Closed handler no matter how often the button is
        // checked.
        menu.Closed -= OnMenuClosed;
        menu.Closed += OnMenuClosed;
        menu.IsOpen = true;
    }

    private void OnUnchecked(object sender, RoutedEventArgs e)
    {
        if (AssociatedObject.ContextMenu is ContextMenu menu)
        {
            menu.IsOpen = false;
        }
    }

    private void OnMenuClosed(object sender, RoutedEventArgs e)
    {
        // When the menu closes through an outside click, this unchecks the button; OnUnchecked
        // then sets IsOpen false on an already closed menu.
        AssociatedObject.IsChecked = false;
    }
}
