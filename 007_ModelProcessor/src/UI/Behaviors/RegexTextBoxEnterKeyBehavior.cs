/*
 * Makes Enter in a RegexTextBox move focus to the next element in tab order. It listens to the
 * control's TextBoxKeyDown event rather than KeyDown, attaching the handler in OnAttached and
 * removing it in OnDetaching.
 */
using Microsoft.Xaml.Behaviors;
using ModelProcessor.UI.Controls.RegexTextBox;
using System.Windows;
using System.Windows.Input;

namespace ModelProcessor.UI.Behaviors
{
    internal class RegexTextBoxEnterKeyBehavior : Behavior<RegexTextBox>
    {
        protected override void OnAttached()
        {
            if (AssociatedObject != null)
            {
                base.OnAttached();
                AssociatedObject.TextBoxKeyDown += AssociatedObject_KeyDown;
            }
        }
        protected override void OnDetaching()
        {
            if (AssociatedObject != null)
            {
                AssociatedObject.TextBoxKeyDown -= AssociatedObject_KeyDown;
                base.OnDetaching();
            }
        }

        private void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // OriginalSource is the element that raised the key; a source that is not a
                // UIElement leaves focus where it is.
                var elementWithFocus = (e.OriginalSource as UIElement);

                elementWithFocus?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
}
