/*
 * Code-behind for the task list root settings page, bound to an MPZTaskListRootVM. It lets the
 * user pick an image file and imports it as the ribbon icon. It also passes mouse wheel scrolling
 * from the description editor up to the page's scroll viewer.
 */
using ICSharpCode.AvalonEdit.Rendering;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Schema;
using Microsoft.Win32;
using ModelProcessorControls.Controls;
using ModelProcessorControls.Translator;
using System.Windows.Input;

namespace ModelProcessor.Settings.MPZSettingsPages;

/// <summary>
/// Interaction logic for MPZTaskListRootSettingsPage.xaml
/// </summary>
public partial class MPZTaskListRootSettingsPage
{
  public MPZTaskListRootSettingsPage(MPZTaskListRootVM rootNode)
  {
    DataContext = rootNode;

    this.InitializeComponent();
  }

  /// <summary>
  /// The filter label and dialog title come from translation keys, but the accepted extensions are
  /// fixed in the filter string.
  /// </summary>
  private void SelectIcon_Click(object sender, RoutedEventArgs e)
  {
    string iconExtensionFilter = GTLangUtil.GetTranslation("TaskList_Ribbon_IconLoading_ImageFiles_Title");
    string dialogTitle = GTLangUtil.GetTranslation("TaskList_Ribbon_IconLoading_DialogTitle_Title");

    OpenFileDialog openFileDialog = new OpenFileDialog
    {
      Filter = $"{iconExtensionFilter} (*.png;*.jpg;*.jpeg;*.ico)|*.png;*.jpg;*.jpeg;*.ico",
      Multiselect = false,
      Title = dialogTitle
    };

    // The button's Tag must hold the MainViewModel. The pattern is checked first, so without that
    // Tag the dialog is never shown.
    if (sender is ImageButton { Tag: MainViewModel mainViewModel } && openFileDialog.ShowDialog() == true)
    {
      if (DataContext is MPZTaskListRootVM taskListRootVM)
        taskListRootVM.Ribbon.ImportIcon(openFileDialog.FileName, mainViewModel);
    }
  }

  private void TaskListDescriptionEditor_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
  {
    // Marks the wheel event handled so the editor does not consume it. A copy is then raised on
    // RootScrollViewer, so the whole page scrolls instead.
    e.Handled = true;

    MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
    {
      RoutedEvent = MouseWheelEvent,
      Source = sender
    };

    RootScrollViewer.RaiseEvent(eventArg);
  }
}
