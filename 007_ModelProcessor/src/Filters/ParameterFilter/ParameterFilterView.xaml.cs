/*
 * Shows a parameter filter's settings bound to its view model, and reopens the enclosing popup
 * after the regex editor closes, using the popup found and cached when the editor opened.
 */
namespace ModelProcessor.Filters.ParameterFilter
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public partial class ParameterFilterView : UserControl
    {
        Popup _popup;

        public ParameterFilterView(AbsParameterValueFilterVM viewModel)
        {
            DataContext = viewModel;
            this.InitializeComponent();
        }

        /// <summary>
        /// Climbs logical parents only, not visual ones, and returns null when the chain ends
        /// without reaching a Popup.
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
            // Searched only while nothing is cached, so later opens reuse the first popup found.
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
