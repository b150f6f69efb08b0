/*
 * Settings control for the user-variable filter. When its regex editor opens, the control finds
 * and caches the Popup that encloses it. When the editor closes, it sets that popup's IsOpen back
 * to true, keeping the filter settings visible.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters.UserVariableFilter;

public partial class UserVariableFilterView : UserControl
{
    private Popup _popup;
    public UserVariableFilterView(UserVariableFilterVM viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
    /// <summary>
    /// Walks logical parents upward and starts at the parent, so the child itself is never
    /// returned. It returns null when no ancestor is a Popup.
    /// </summary>
    public static Popup FindPopup(DependencyObject child)
    {
        var obj = child;
        do
        {
            obj = LogicalTreeHelper.GetParent(obj);
            if (obj is Popup popup)
                return popup;
        }
        while (obj != null);

        return null;
    }

    private void RegexTextBox_OnRegexEditorOpen(object sender, EventArgs e)
    {
        // Searches only once; later openings reuse the cached popup.
        _popup ??= FindPopup(this);
    }

    private void RegexTextBox_OnRegexEditorClosed(object sender, EventArgs e)
    {
        if (_popup != null)
        {
            // If no popup was found, closing the editor does nothing.
            _popup.IsOpen = true;
        }
    }
}
