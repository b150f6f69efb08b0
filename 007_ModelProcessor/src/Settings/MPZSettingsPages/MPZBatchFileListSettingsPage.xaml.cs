/*
 * Code-behind of a settings page for a batch file list. The page binds to the list view model. Its
 * buttons add an empty entry, remove the selected entry, or import files through a dialog into the
 * same Files collection.
 */
using System.Windows;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.ViewModels;

namespace ModelProcessor.Settings.MPZSettingsPages;

/// <summary>
/// Interaction logic for MPZBatchFileListSettingsPage.xaml
/// </summary>
public partial class MPZBatchFileListSettingsPage
{
  private readonly MPZBatchFileListVM _fileList;

  public MPZBatchFileListSettingsPage(MPZBatchFileListVM fileList)
  {
    _fileList = fileList;
    DataContext = fileList;

    this.InitializeComponent();
  }

  private void AddFile_Click(object sender, RoutedEventArgs e)
  {
    // A new entry's data model starts with an empty string.
    _fileList.Files.Files.Add(new MPZBatchFileListEntryVM(new MPZBatchFileListEntryDM("")));
  }

  private void RemoveFile_Click(object sender, RoutedEventArgs e)
  {
    // When no entry is selected, the click does nothing.
    if (_fileList.Files.CurrentSelectedBatchEntry is { } entry)
    {
      _fileList.Files.Files.Remove(entry);
    }
  }

  private void ImportFiles_Click(object sender, RoutedEventArgs e)
  {
    // The dialog is given the list's own collection, not a new one.
    new BatchFilesImportDialog().ImportFilesDialog(_fileList.Files.Files);
  }
}
