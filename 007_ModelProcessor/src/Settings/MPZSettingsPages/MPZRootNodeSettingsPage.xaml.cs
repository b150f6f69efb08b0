/*
 * Code-behind for the root node settings page. It binds the given MPZRootNodeVM as the page's data
 * context and then loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Schema;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.ViewModels;
using ICSharpCode.AvalonEdit.Highlighting;
using ModelProcessorControls.Translator;
using Microsoft.Win32;
using ModelProcessorControls.Controls;

namespace ModelProcessor.Settings.MPZSettingsPages;

/// <summary>
/// Interaction logic for MPZRootNodeSettingsPage.xaml
/// </summary>
public partial class MPZRootNodeSettingsPage
{
  public MPZRootNodeSettingsPage(MPZRootNodeVM rootNode)
  {
    // Set before InitializeComponent so that bindings created while loading the XAML already
    // resolve against the root node.
    DataContext = rootNode;

    this.InitializeComponent();
  }
}
