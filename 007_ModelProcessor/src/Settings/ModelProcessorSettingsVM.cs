using System;
using System.IO;
using CommunityToolkit.Mvvm.Messaging;
using ModelProcessor.CommonSource;
using ModelProcessor.Messages.Default;

namespace ModelProcessor.Settings;

/// <summary>
/// Settings page of the Creo start, the update channel and the recent project files.
/// </summary>
public sealed class ModelProcessorSettingsVM : AbsSettingsVM
{
  /// <summary>
  /// How many project files the history keeps.
  /// </summary>
  private const int MaxFileHistory = 10;

  private readonly ModelProcessorSettingsDM _dm;

  internal ModelProcessorSettingsVM(ModelProcessorSettingsDM dm)
  {
    _dm = dm ?? throw new ArgumentNullException(nameof(dm), "Argument cannot be null.");
  }

  public string? CreoDir
  {
    get => _dm.CreoDir;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.CreoDir = val ?? "", CreoDir, value, nameof(CreoDir));
  }

  public string CreoStartCommand
  {
    get => _dm.CreoStartCommand;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.CreoStartCommand = val, CreoStartCommand, value, nameof(CreoStartCommand));
  }

  public CreoStartMode StartMode
  {
    get => _dm.StartMode;
    set => SetDmPropertyWithoutUndoEntry(val => _dm.StartMode = val, StartMode, value, nameof(StartMode));
  }

  /// <summary>
  /// A change is announced, so the main view model checks for updates on the new channel.
  /// </summary>
  public VersionChannel UpdateChannel
  {
    get => _dm.UpdateChannel;
    set
    {
      if (SetDmPropertyWithoutUndoEntry(val => _dm.UpdateChannel = val, UpdateChannel, value, nameof(UpdateChannel)))
      {
        WeakReferenceMessenger.Default.Send(new SettingsChangedMessage { SettingsName = nameof(UpdateChannel) });
      }
    }
  }

  public override string SettingsPageTitleKey => _dm.SettingsPageTitleKey;

  public override string SettingsPageDescriptionKey => _dm.SettingsPageDescriptionKey;

  public override ModelProcessorSettingsDM DataModel => _dm;

  /// <summary>
  /// Puts the file first in the history; an entry for the same file further down is dropped and
  /// the list is cut to its maximum length.
  /// </summary>
  public void AppendFileToHistory(FileInfo file)
  {
    _dm.FileHistory.RemoveAll(f => string.Equals(f, file.FullName, StringComparison.OrdinalIgnoreCase));
    _dm.FileHistory.Insert(0, file.FullName);
    if (_dm.FileHistory.Count > MaxFileHistory)
    {
      _dm.FileHistory.RemoveRange(MaxFileHistory, _dm.FileHistory.Count - MaxFileHistory);
    }
  }
}
