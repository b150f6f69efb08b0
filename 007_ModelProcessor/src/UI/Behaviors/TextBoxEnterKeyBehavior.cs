/*
 * Makes Enter in a plain TextBox move keyboard focus to the next element in tab order, subscribing
 * to KeyDown while attached and unsubscribing on detach.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ModelProcessor.UI.Behaviors
{
    internal class TextBoxEnterKeyBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            if (AssociatedObject != null)
            {
                base.OnAttached();
                AssociatedObject.KeyDown += AssociatedObject_KeyDown;
            }
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject != null)
            {
                AssociatedObject.KeyDown -= AssociatedObject_KeyDown;
                base.OnDetaching();
            }
        }

        private void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                var elementWithFocus = (e.OriginalSource as UIElement);

                // MoveFocus with Next follows tab order from the element that raised the key; the
                // event is not marked handled, so other Enter handlers still run.
                elementWithFocus?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
}
