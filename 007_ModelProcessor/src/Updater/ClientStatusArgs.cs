using System;
using ModelProcessor.Notification;

namespace ModelProcessor.Updater;

/// <summary>
/// Progress of a download: its state and, while downloading, the share already received (0 to 100).
/// </summary>
public class ClientStatusArgs : EventArgs
{
	public ClientStatusArgs(UpdaterState state, double progress)
	{
		State = state;
		Progress = progress;
	}

	public UpdaterState State { get; }

	public double Progress { get; }
}
