using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using ModelProcessor.Configuration.XmlData;
using ModelProcessor.Notification;
using ModelProcessor.UI.Controls.Logging;
using ModelProcessorControls.DialogPresentation;
using GongSolutions.Wpf.DragDrop;
using MTE.WPF.Navigation.MTEPresentation;
using ModelProcessor.Commands;
using MTE;
using MTE.Configuration;
using MTE.WPF.Configuration;
using MTE.WPF.Util;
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
}
