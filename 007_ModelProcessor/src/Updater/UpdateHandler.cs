using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using ModelProcessor.License;
using ModelProcessor.Messages.Default;
using ModelProcessor.Notification;
using ModelProcessorControls.Translator;
using NLog;
using Notifications.Wpf.Core;

namespace ModelProcessor.Updater;

/// <summary>
/// Turns a found update into a notification, downloads the setup on request and, once the
/// program closes, starts MPLauncher to install it.
/// </summary>
internal class UpdateHandler
{
	private static readonly Logger Logger = LogManager.GetLogger("UpdateHandler");

	/// <summary>
	/// The updater program, installed beside this one.
	/// </summary>
	private const string LauncherFileName = "MPLauncher.exe";

	private readonly IUpdaterClient _client;
	private readonly string _updatePath;
	private readonly IDispatcherWrapper _dispatcher;
	private string? _setupFile;

	internal UpdateHandler(IUpdaterClient client, string updatePath, IDispatcherWrapper dispatcher)
	{
		_client = client ?? throw new ArgumentNullException(nameof(client));
		_updatePath = updatePath;
		_dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
		_client.Status += OnClientStatus;
	}

	/// <summary>
	/// The licence server and kind are handed on to the setup, so the update keeps them.
	/// </summary>
	internal IGTLicenseManager? License { get; init; }

	/// <summary>
	/// True once the setup has been downloaded completely.
	/// </summary>
	internal bool IsInstallationScheduled { get; private set; }

	/// <summary>
	/// Called by the updater off the UI thread; the notification is made on the UI thread.
	/// </summary>
	internal void CreateUpdateNotification(object? sender, UpdateAvailableEventArgs e)
	{
		_dispatcher.BeginInvoke(() =>
		{
			var notification = new UpdateAvailableNotificationVM(new NotificationMessageDM
			{
				Title = GTLangUtil.GetTranslation(e.MessageSuffix + "_Title"),
				Body = GTLangUtil.GetTranslation(e.MessageSuffix + "_Body", e.RemoteFileName),
				Severity = NotificationType.Information,
			}, () => DownloadAsync(e));
			_client.Callback = notification;
			WeakReferenceMessenger.Default.Send(new SpawnNotificationMessage { Notification = notification });
		}, System.Windows.Threading.DispatcherPriority.Background);
	}

	private async Task DownloadAsync(UpdateAvailableEventArgs e)
	{
		IsInstallationScheduled = false;
		_setupFile = e.TempFile;
		Directory.CreateDirectory(_updatePath);
		Logger.Info("Downloading update {file} to {path}", e.RemoteFileName, e.TempFile);
		await _client.DownloadFileFromServer(e.RemoteFileName, e.TempFile, e.DownloadUrl).ConfigureAwait(false);
	}

	/// <summary>
	/// The client reports on the UI thread.
	/// </summary>
	private void OnClientStatus(object? sender, ClientStatusArgs args)
	{
		if (_client.Callback is { } notification)
		{
			notification.State = args.State;
			notification.Progress = args.Progress;
		}

		if (args.State == UpdaterState.ReadyToInstall)
		{
			IsInstallationScheduled = true;
			Logger.Info("The update {file} is installed when the program closes.", _setupFile);
		}
	}

	/// <summary>
	/// Starts MPLauncher's update command: it waits for this process to end, runs the setup into
	/// the install folder and starts the program again.
	/// </summary>
	internal void LaunchSetup()
	{
		if (_setupFile is null || License is null)
		{
			Logger.Error("Cannot install the update: {what} is missing.", _setupFile is null ? "the setup file" : "the license");
			return;
		}

		string installDir = AppDomain.CurrentDomain.BaseDirectory;
		var start = new ProcessStartInfo(Path.Combine(installDir, LauncherFileName))
		{
			UseShellExecute = false,
			WorkingDirectory = installDir,
			ArgumentList =
			{
				"update",
				"--mpdirectory", installDir,
				"--setup", _setupFile,
				"--pid", Environment.ProcessId.ToString(),
				"--relaunch", Environment.ProcessPath ?? Path.Combine(installDir, "ModelProcessor.exe"),
				"--mplicenseserver", License.LicServer,
				"--mplicensekind", GTLicenseManager.FeatureName(License.ExpectedLicense),
			},
		};
		Logger.Info("Starting the update: {launcher} {args}", start.FileName, string.Join(' ', start.ArgumentList));
		Process.Start(start);
	}
}
