/*
 * Code-behind for a resource dictionary, holding one template event handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ModelProcessorControls.Themes.ControlTemplates
{
    public partial class TreeViewWithLinesTemplate : ResourceDictionary
    {

        private void DisableHorizontalAutoScroll(object sender, RequestBringIntoViewEventArgs e)
        {
            // The request is marked handled, so no automatic scroll happens.
            e.Handled = true;
        }

    }
}
