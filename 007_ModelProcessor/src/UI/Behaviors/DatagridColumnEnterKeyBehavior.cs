/*
 * Three behaviors that make Enter in custom data-grid columns act like Tab. Each one subscribes to
 * its column's KeyDown event when attached and unsubscribes when detaching. On Enter, it moves
 * keyboard focus from the element that raised the key to the next element in tab order.
 */
using Microsoft.Xaml.Behaviors;
using ModelProcessor.UI.Controls.DataGridColumns;
using System.Windows;
using System.Windows.Input;

namespace ModelProcessor.UI.Behaviors
{
    internal class DataGridWatermarkTextBoxColumnEnterKeyBehavior : Behavior<DataGridWatermarkTextBoxColumn>
    {
        protected override void OnAttached()
        {
            // Subscription happens only when there is an object to attach to; OnDetaching repeats
            // the same check, so adding and removing the handler stay paired.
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
                // OriginalSource is the innermost element that raised the key, not the column
                // itself; if it is not a UIElement, the cast yields null and the key is ignored.
                var elementWithFocus = (e.OriginalSource as UIElement);

                // e.Handled is not set, so the Enter keystroke still routes on to other handlers
                // after focus has moved.
                elementWithFocus?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }

    /// <summary>
    /// Same Enter-to-next-focus logic as the watermark column behavior, bound to the regex column
    /// type.
    /// </summary>
    internal class DataGridRegexTextBoxColumnEnterKeyBehavior : Behavior<DataGridRegexTextBoxColumn>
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

                elementWithFocus?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
    /// <summary>
    /// Same Enter-to-next-focus logic again, bound to the file chooser column type.
    /// </summary>
    internal class DataGridFileChooserColumnEnterKeyBehavior : Behavior<DataGridFileChooserColumn>
    {
        protected override void OnAttached()
        {
            if (AssociatedObject != null)
            {
                base.OnAttached();
                AssociatedObject.KeyDown += AssociatedObject_KeyDown;
            }
        }

        private void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                var elementWithFocus = (e.OriginalSource as UIElement);

                elementWithFocus?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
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
    }



}
