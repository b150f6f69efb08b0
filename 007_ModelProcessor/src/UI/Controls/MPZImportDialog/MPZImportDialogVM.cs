using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.Translator;
using NLog;

namespace ModelProcessor.UI.Controls.MPZImportDialog {
  /// <summary>
  /// Converts a legacy MPZ project into a temporary MPX file with the BraleNia converter program,
  /// which is installed beside this program, and keeps the user's choices for the converted project.
  /// </summary>
  public class MPZImportDialogVM : ModelBase {
    private static readonly Logger Logger = LogManager.GetLogger("MPZImportDialog");

    /// <summary>
    /// The converter program (009_BraleNia).
    /// </summary>
    private const string ConverterFileName = "BraleNia.exe";

    private readonly FileInfo _tempMpxFile;
    private MPZImportDialogState _state = MPZImportDialogState.SELECTING;
    private MPZImportOpenBehavior _openBehavior = MPZImportOpenBehavior.OpenAsNewProject;
    private bool _renameImportedMpz;
    private FileInfo? _newTempMpxFile;
    private readonly StringBuilder _output = new();

    public MPZImportDialogVM(FileInfo mpzFile, FileInfo tempMpxFile) {
      MpzFile = mpzFile;
      _tempMpxFile = tempMpxFile;
      ConvertCommand = new AsyncRelayCommand(ConvertAsync, () => State == MPZImportDialogState.SELECTING);
    }

    public FileInfo MpzFile { get; }

    public MPZImportDialogState State {
      get => _state;
      private set {
        if (SetPropertyWithoutUndoEntry(ref _state, value)) {
          ConvertCommand.NotifyCanExecuteChanged();
        }
      }
    }

    public MPZImportOpenBehavior OpenBehavior {
      get => _openBehavior;
      set => SetPropertyWithoutUndoEntry(ref _openBehavior, value);
    }

    /// <summary>
    /// Renames the MPZ file to *.mpz.bak once the converted project has been loaded.
    /// </summary>
    public bool RenameImportedMPZ {
      get => _renameImportedMpz;
      set => SetPropertyWithoutUndoEntry(ref _renameImportedMpz, value);
    }

    /// <summary>
    /// The converted project; null until a conversion has succeeded, and again after Discard.
    /// </summary>
    public FileInfo? NewTempMpxFile {
      get => _newTempMpxFile;
      private set => SetPropertyWithoutUndoEntry(ref _newTempMpxFile, value);
    }

    /// <summary>
    /// What the converter printed.
    /// </summary>
    public string Output => _output.ToString();

    public IAsyncRelayCommand ConvertCommand { get; }

    private async Task ConvertAsync() {
      State = MPZImportDialogState.RUNNING;
      try {
        _tempMpxFile.Refresh();
        if (_tempMpxFile.Exists) {
          _tempMpxFile.Delete();
        }

        var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConverterFileName)) {
          UseShellExecute = false,
          CreateNoWindow = true,
          RedirectStandardOutput = true,
          RedirectStandardError = true,
          ArgumentList = {
            "-i", MpzFile.FullName,
            "-o", _tempMpxFile.FullName,
            "-s", GTLangUtil.CurrentLang ?? "en",
          },
        };
        Logger.Info("Converting {mpz}: {converter} {args}", MpzFile.FullName, start.FileName, string.Join(' ', start.ArgumentList));

        using var process = new Process { StartInfo = start };
        process.OutputDataReceived += (_, e) => AppendOutput(e.Data);
        process.ErrorDataReceived += (_, e) => AppendOutput(e.Data);
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        await process.WaitForExitAsync();

        _tempMpxFile.Refresh();
        if (process.ExitCode == 0 && _tempMpxFile.Exists) {
          NewTempMpxFile = _tempMpxFile;
          State = MPZImportDialogState.FINISHED;
        } else {
          Logger.Error("The conversion of {mpz} failed with exit code {code}", MpzFile.FullName, process.ExitCode);
          State = MPZImportDialogState.ERROR;
        }
      } catch (Exception ex) {
        Logger.Error(ex, "Could not convert {mpz}", MpzFile.FullName);
        AppendOutput(ex.Message);
        State = MPZImportDialogState.ERROR;
      }
    }

    private void AppendOutput(string? line) {
      if (line is null) {
        return;
      }

      lock (_output) {
        _output.AppendLine(line);
      }

      OnPropertyChanged(nameof(Output));
    }

    /// <summary>
    /// The dialog was left without opening the project: the converted file is removed.
    /// </summary>
    public void Discard() {
      if (NewTempMpxFile is { } converted) {
        converted.Refresh();
        if (converted.Exists) {
          converted.Delete();
        }
      }

      NewTempMpxFile = null;
    }
  }
}
