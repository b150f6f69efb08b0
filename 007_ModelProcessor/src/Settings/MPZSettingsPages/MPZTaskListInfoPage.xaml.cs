/*
 * Code-behind for the task list info page; it binds the given MPZTaskListRootVM as data context,
 * then loads the XAML.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Schema;

namespace ModelProcessor.Settings.MPZSettingsPages;

/// <summary>
/// Interaction logic for MPZTaskListInfoPage.xaml
/// </summary>
public partial class MPZTaskListInfoPage
{
  public MPZTaskListInfoPage(MPZTaskListRootVM rootNode)
  {
    DataContext = rootNode;

    this.InitializeComponent();
  }
}
