using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using ModelProcessor.Notification;

namespace ModelProcessor.Updater;

/// <summary>
/// The notification of an available update. It starts the download and shows its progress; the
/// downloaded update is installed when the program closes.
/// </summary>
public class UpdateAvailableNotificationVM : NotificationMessageVM
{
	private UpdaterState _state = UpdaterState.UpdateAvailable;
	private double _progress;

	internal UpdateAvailableNotificationVM(NotificationMessageDM dm, Func<Task> download) : base(dm)
	{
		DownloadCommand = new AsyncRelayCommand(download,
			() => State is UpdaterState.UpdateAvailable or UpdaterState.Failure or UpdaterState.Canceled);
		CancelCommand = new RelayCommand(() => State = UpdaterState.Canceled, () => State == UpdaterState.Downloading);
	}

	/// <summary>
	/// The downloading client reads Canceled and stops.
	/// </summary>
	public UpdaterState State
	{
		get => _state;
		set
		{
			if (SetPropertyWithoutUndoEntry(ref _state, value))
			{
				DownloadCommand.NotifyCanExecuteChanged();
				CancelCommand.NotifyCanExecuteChanged();
			}
		}
	}

	/// <summary>
	/// Share of the download received so far, 0 to 100.
	/// </summary>
	public double Progress
	{
		get => _progress;
		set => SetPropertyWithoutUndoEntry(ref _progress, value);
	}

	public IAsyncRelayCommand DownloadCommand { get; }

	public IRelayCommand CancelCommand { get; }
}
