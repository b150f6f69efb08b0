/*
 * Binds the solid accuracy filter settings to their view model; when regex editing starts it
 * locates and keeps the Popup hosting this control, and when editing ends it sets that popup open
 * again.
 */
namespace ModelProcessor.Filters.SolidAccuracyFilter
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public partial class SolidAccuracyFilterView : UserControl
    {
        Popup _popup;

        public SolidAccuracyFilterView(SolidAccuracyFilterVM viewModel)
        {
            DataContext = viewModel;
            this.InitializeComponent();
        }

        /// <summary>
        /// Steps up through LogicalTreeHelper parents until one is a Popup; a null parent ends the
        /// search with null.
        /// </summary>
        public static Popup FindPopup(DependencyObject child)
        {
            do
            {
                DependencyObject parentObject = LogicalTreeHelper.GetParent(child);
                if (parentObject == null)
                {
                    return null;
                }

                if (parentObject is Popup popup)
                {
                    return popup;
                }

                child = parentObject;
            } while (child != null);
            return null;
        }

        private void RegexTextBox_OnRegexEditorOpen(object sender, System.EventArgs e)
        {
            // Only the first open searches the tree; if no popup was found, the next open tries
            // again.
            _popup ??= FindPopup(this);
        }

        private void RegexTextBox_OnRegexEditorClosed(object sender, System.EventArgs e)
        {
            if (_popup != null)
            {
                _popup.IsOpen = true;
            }
        }
    }
}
