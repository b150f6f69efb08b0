/*
 * Code-behind for a settings page. It forwards tree-view selection changes to the page's view
 * model and routes the language and theme buttons to static MainViewModel calls. A language switch
 * also broadcasts a GTLangChangedMessage through the weak-reference messenger.
 */
using ModelProcessor.Messages.Default;
using ModelProcessor.Tasks;
using ModelProcessor.UI.Controls.ProjectTree;
using ModelProcessor.ViewModels;
using System.Windows.Controls;
using System.Windows;
using CommunityToolkit.Mvvm.Messaging;

namespace ModelProcessor.Views;

public partial class GlobalSettingsPage : UserControl
{
    public GlobalSettingsPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// A cleared selection is passed on as null.
    /// </summary>
    private void TreeViewItemSelectionChangedHandler(
        object sender,
        TreeViewItemSelectionChangedEventArgs e
    )
    {
        // The DataContext must be an AbsPageVM by the time this runs, or the cast below throws.
        TreeViewItemVM treeViewSettingsItem = null;

        if (e.SelectedItem != null)
        {
            treeViewSettingsItem = e.SelectedItem;
        }

        ((AbsPageVM)DataContext).UpdateSelectedSettingsNode(treeViewSettingsItem);
    }

    private void GermanButtonClick(object sender, RoutedEventArgs e)
    {
        MainViewModel.ChangeLang("de");
        // Sent only after ChangeLang returns, so receivers run once the language call has
        // finished.
        WeakReferenceMessenger.Default.Send(new GTLangChangedMessage());
    }

    private void EnglishButtonClick(object sender, RoutedEventArgs e)
    {
        MainViewModel.ChangeLang("en");
        WeakReferenceMessenger.Default.Send(new GTLangChangedMessage());
    }
    private void DarkThemeButtonClick(object sender, RoutedEventArgs e)
    {
        // Unlike the language buttons, theme changes send no message.
        MainViewModel.ChangeTheme("DarkTheme");
    }

    private void LightThemeButtonClick(object sender, RoutedEventArgs e)
    {
        MainViewModel.ChangeTheme("LightTheme");
    }
}
