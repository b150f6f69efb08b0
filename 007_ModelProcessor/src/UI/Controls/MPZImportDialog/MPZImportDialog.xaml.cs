using System.ComponentModel;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using ModelProcessor.Notification;
using ModelProcessor.UI.Controls.Logging;
using GongSolutions.Wpf.DragDrop;
using MTE;
using NLog;
using System.Text.Json.Serialization.Metadata;

namespace ModelProcessor.UI.Controls.MPZImportDialog {
  /// <summary>
  /// The dialog states in their usual order; ERROR is a separate terminal state beside FINISHED.
  /// </summary>
  public enum MPZImportDialogState { SELECTING, RUNNING, FINISHED, ERROR }

  /// <summary>
  /// Chooses what happens to an imported archive: opened as a new project or saved to its
  /// directory.
  /// </summary>
  public enum MPZImportOpenBehavior { OpenAsNewProject, SaveToMpzDirectory }

  /// <summary>
  /// Asks how to open a legacy MPZ project, converts it and reports the converter's state. Closing
  /// the dialog any other way than with Open discards the converted file.
  /// </summary>
  public partial class MPZImportDialog : Window {
    private bool _open;

    public MPZImportDialog(MPZImportDialogVM viewModel) {
      ViewModel = viewModel;
      DataContext = viewModel;
      InitializeComponent();
    }

    public MPZImportDialogVM ViewModel { get; }

    private void OpenButtonClick(object sender, RoutedEventArgs e) {
      _open = true;
      Close();
    }

    private void CancelButtonClick(object sender, RoutedEventArgs e) {
      Close();
    }

    private void Window_Closing(object sender, CancelEventArgs e) {
      // A running conversion is waited for; its file is discarded with the rest.
      if (ViewModel.State == MPZImportDialogState.RUNNING) {
        e.Cancel = true;
        return;
      }

      if (!_open) {
        ViewModel.Discard();
      }
    }
  }
}
